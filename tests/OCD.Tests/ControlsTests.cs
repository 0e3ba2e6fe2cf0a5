using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class ControlsTests
	{
		static void Tap(GameScreen screen, float x)
		{
			foreach (var state in new[] { TouchLocationState.Pressed, TouchLocationState.Released })
				screen.HandleInput(new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(0, state, new Vector2(x, 690)) }) });
		}

		[Fact]
		public void TheDemoCollectsBothCoinsAndTheButtonsWalkThePagesAndLeave()
		{
			var help = new ControlsScreen(0, true);
			GameHost.Show(help);
			Func<string, bool> field = name => (bool)typeof(ControlsScreen).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(help);
			GameHost.RunUntil(() => field("coin1Collected") && field("coin2Collected"));

			Tap(help, 900);
			Tap(help, 900);
			Tap(help, 100);
			Assert.Equal(1, help.pageNumber);
			Tap(help, 100);
			Tap(help, 100);
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().OfType<LevelSelectScreen>().Any());

			var tips = new ControlsScreen(3, false);
			GameHost.Show(tips);
			Tap(tips, 900);
			Assert.DoesNotContain(tips, GameHost.Screens.GetScreens());
		}

		[Fact]
		public void TheDemoPlayerLandsOnItsFloorAndFallsBesideIt()
		{
			GlobalAssets.LoadExtraContent(GameHost.Game.Content);
			var floor = new Rectangle(0, 500, 300, 64);
			var onFloor = new DemoPlayer(floor, new Vector2(100, 300)) { GravityAcceleration = 3400 };
			var beside = new DemoPlayer(floor, new Vector2(400, 300)) { GravityAcceleration = 3400 };
			onFloor.LoadContent(null);
			var frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));
			for (int i = 0; i < 60; i++)
			{
				onFloor.ApplyPhysics(frame);
				beside.ApplyPhysics(frame);
			}
			Assert.True(onFloor.IsOnGround);
			Assert.Equal(new Vector2(100, 452), onFloor.Position);
			Assert.False(beside.IsOnGround);
			Assert.True(beside.Position.Y > 600);
		}
	}
}
