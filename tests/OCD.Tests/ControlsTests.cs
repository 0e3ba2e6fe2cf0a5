/*
 * Drives the controls demo screen through taps and checks DemoPlayer physics on its own floor. Tap
 * sends one press and one release per x, at y 690, straight to HandleInput without running frames.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

namespace OCD.Tests
{
	public class ControlsTests
	{
		[Fact]
		public void DemoTakesBothCoinsAndNextBackWalkPagesAndLeave()
		{
			var help = new ControlsScreen(0, true);
			GameHost.Show(help);
			// coin 2 is taken while coin 1 still blings
			GameHost.RunUntil(() => help.coinBlingEffect.ActiveParticlesCount > 10);
			// Three taps (two at x 900, one at x 100) leave the demo on page 1.
			Tap(help, 900, 900, 100);
			Assert.Equal(1, help.pageNumber);
			// A tap at x 100 on page 1 leaves for the level select screen.
			Tap(help, 100, 100);
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().OfType<LevelSelectScreen>().Any());
			var tips = new ControlsScreen(3, false);
			GameHost.Show(tips);
			// On this screen a single tap at x 900 removes it from the screen stack.
			Tap(tips, 900);
			Assert.DoesNotContain(tips, GameHost.Screens.GetScreens());
		}

		static void Tap(GameScreen screen, params float[] xs)
		{
			foreach (float x in xs)
				foreach (var state in new[] { TouchLocationState.Pressed, TouchLocationState.Released })
					screen.HandleInput(new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(0, state, new Vector2(x, 690)) }) });
		}

		[Fact]
		public void DemoPlayerLandsOnItsFloorOnly()
		{
			GlobalAssets.LoadExtraContent(GameHost.Game.Content);
			// The floor spans x 0 to 300 with its top at y 500, so "on" starts over it and
			// "beside" starts past its right edge.
			var floor = new Rectangle(0, 500, 300, 64);
			DemoPlayer on = new DemoPlayer(floor, new Vector2(100, 400)), beside = new DemoPlayer(floor, new Vector2(400, 400));
			on.LoadContent(null);
			on.GravityAcceleration = beside.GravityAcceleration = 3400;
			// Alternating frames give each player 60 frames, one second at 1/60 s.
			for (int i = 0; i < 120; i++)
				(i % 2 == 0 ? on : beside).ApplyPhysics(GameplayTests.Frame);
			// Landing puts the position on the floor's top, y 500, with x unchanged.
			Assert.Equal(new Vector2(100, 500), on.Position);
			Assert.True(on.IsOnGround && !beside.IsOnGround && beside.Position.Y > 600);
		}
	}
}
