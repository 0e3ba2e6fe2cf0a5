/*
 * Plays real levels in GameplayScreen and checks running, dying and restarting, the pause menu's
 * options, the debug view, stage-complete saving and each tile kind. Play can first write a level
 * file, then shows the screen alone. Step calls Level.Update directly with a fixed 1/60 s frame
 * and a made-up tilt, so it runs no other screen. Dispose clears stage 0's saved time and stars,
 * which some tests change.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using nkast.Aether.Physics2D.Diagnostics;
using Xunit;

namespace OCD.Tests
{
	public class GameplayTests : IDisposable
	{
		/// <summary>
		/// xUnit disposes the test class after each test, so every test here ends with stage 0
		/// holding no time and no stars.
		/// </summary>
		public void Dispose()
		{
			SaveComponent.stageTimes[0] = 0;
			SaveComponent.stageStars[0] = 0;
			SaveComponent.SaveStageTimes();
		}

		internal static GameplayScreen Play(int levelIndex, string[] rows = null)
		{
			// The rows overwrite that level's file under the test output's Content/Levels before
			// the screen loads it.
			if (rows != null)
				File.WriteAllLines(Path.Combine(AppContext.BaseDirectory, "Content", "Levels", levelIndex + ".txt"), rows);
			GameplayScreen screen = new GameplayScreen(levelIndex);
			GameHost.Show(screen);
			GameHost.Game.RunOneFrame();
			return screen;
		}

		/// <summary>
		/// Elapsed time is one sixtieth of a second; other test classes step with it too.
		/// </summary>
		internal static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0));

		/// <summary>Steps the level with the device tilted by tilt (Y).</summary>
		static void Step(GameplayScreen screen, float tilt, int frames, bool jump = false)
		{
			for (int i = 0; i < frames; i++)
			{
				// While jump is set, Jump is called before every update.
				if (jump)
					screen.level.Player.Jump();
				screen.level.Update(Frame, new AccelerometerState(new Vector3(0, tilt, -1), true));
			}
		}

		static void Tap(GameScreen screen, params Rectangle[] areas)
		{
			foreach (Rectangle area in areas)
				foreach (TouchLocationState state in new[] { TouchLocationState.Pressed, TouchLocationState.Released })
					screen.HandleInput(new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(0, state, area.Center.ToVector2()) }) });
		}

		static InputState Key(Keys key)
		{
			return new InputState { CurrentKeyboardState = new KeyboardState(key) };
		}

		[Theory]
		[InlineData(0, typeof(GameplayScreen))]
		[InlineData(9, typeof(StageCompleteScreen))] // the stage's tenth level
		public void TiltRunsThePlayerOverTheFloorToTheExit(int levelIndex, Type next)
		{
			// Level 0's layout is always played; setting levelIndex afterwards only decides what
			// follows the exit: index 0 goes on to index 1, index 9 ends the stage.
			GameplayScreen screen = Play(0);
			screen.levelIndex = levelIndex;
			Step(screen, -0.5f, 240); // the Right arrow's tilt
			Assert.Empty(screen.level.coins);
			Assert.True(screen.level.ReachedExit);
			GameHost.RunUntil(() => next == typeof(GameplayScreen) ? screen.levelIndex == 1 : GameHost.Screens.GetScreens().Any(s => s is StageCompleteScreen));
		}

		[Fact]
		public void FallingIntoAPitKillsAndRestartsTheLevel()
		{
			GameplayScreen screen = Play(1);
			Level level = screen.level;
			int subject = SaveComponent.subjectNumber;
			// 150 frames, two and a half seconds of rightward tilt, run the player into level 1's
			// pit.
			Step(screen, -0.5f, 150);
			Assert.False(level.Player.IsAlive);
			Assert.Equal(subject + 1, SaveComponent.subjectNumber);
			// A restart makes a new Level object, with the player back at its start.
			GameHost.RunUntil(() => screen.level != level);
			Assert.Equal(new Vector2(96, 704), screen.level.Player.Position);
		}

		[Fact]
		public void PauseMenuSensitivityCalibrationAndExitChangeTheRun()
		{
			GameplayScreen screen = Play(0);
			Rectangle[] buttons = PauseMenuScreen.Buttons;
			Step(screen, 0, 40);
			// Each measure settles for 40 flat frames, tilts for 20, reads the horizontal speed,
			// then idles 40 more frames.
			Func<float> speed = () => { Step(screen, -0.5f, 20); float v = screen.level.Player.Velocity.X; Step(screen, 0, 40); return v; };
			float normal = speed();
			screen.HandleInput(Key(Keys.Escape));
			Tap(screen, buttons[4], buttons[9], buttons[9], buttons[6], buttons[0]); // sensitivity, minus twice, accept, resume
			// Two steps down in sensitivity at least halve the speed the same tilt gives.
			Assert.InRange(speed(), 1, normal / 2);

			screen.HandleInput(Key(Keys.Escape));
			Tap(screen, buttons[5], buttons[10]); // calibration, calibrate (tilted)
			// The pause screen is fed 70 frames of the same tilt; afterwards that tilt gives a
			// speed within 1 of zero.
			for (int i = 0; i < 70; i++)
				screen.PauseScreen.Update(Frame, new AccelerometerState(new Vector3(0, -0.5f, -1), true));
			Tap(screen, buttons[6], buttons[0]);
			Assert.InRange(speed(), -1, 1);

			AudioManager.PlayLoopingSound("laser");
			screen.HandleInput(Key(Keys.Escape));
			Tap(screen, buttons[3], buttons[6]); // exit, accept: the paused sounds stop
			Assert.Equal(SoundState.Stopped, AudioTests.State("laser"));
		}

		[Fact]
		public void F1TogglesTheDebugViewShapes()
		{
			GameplayScreen screen = Play(0);
			screen.HandleInput(Key(Keys.F1));
			Assert.Equal(DebugViewFlags.Shape, screen.debugView.Flags);
			GameHost.Game.RunOneFrame();
			screen.HandleInput(Key(Keys.F1));
			Assert.Equal((DebugViewFlags)0, screen.debugView.Flags);
		}

		[Theory]
		[InlineData(50, 0, 50, 3)] // a first time is a new best
		[InlineData(100, 80, 80, 2)] // slower than the best: the best stays
		public void StageCompleteGivesStarsAndKeepsANewBest(float seconds, float best, float savedTime, int savedStars)
		{
			// Case two: best 80 and a run of 100 s keep 80, and the stars stay at the 2 set here.
			SaveComponent.stageTimes[0] = best;
			SaveComponent.stageStars[0] = 2;
			// A level index of 9 is the last of stage 0, so the results go to stage 0's slots.
			StageCompleteScreen screen = new StageCompleteScreen(9, TimeSpan.FromSeconds(seconds), 3);
			GameHost.Show(screen);
			Tap(screen, new Rectangle(652, 620, 160, 80)); // next
			Assert.Equal(savedTime, SaveComponent.stageTimes[0]);
			Assert.Equal(savedStars, SaveComponent.stageStars[0]);
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Any(s => s is GetReadyScreen));
		}

		[Theory]
		[InlineData(".1.......#######", -0.5f, false, 560, 704)] // Impassable: a wall stops the run
		[InlineData(".1..............", 0f, true, 96, 512)] // Platform (row 8): jumped through from below, stood on
		[InlineData(".1..../#########", -0.5f, false, 1008, 640)] // RightRamp
		[InlineData("#########\\....1.", 0.5f, false, 16, 640)] // LeftRamp
		[InlineData(".1..rR##########", -0.5f, false, 1008, 640)] // RampShallowBottomRight, RampShallowTopRight
		[InlineData("##########Ll..1.", 0.5f, false, 16, 640)] // RampShallowTopLeft, RampShallowBottomLeft
		public void EachTileKindStopsOrCarriesThePlayer(string row10, float tilt, bool jump, float x, float y)
		{
			// Builds a 12-row, 16-column level: row 11 solid, row 10 the case's row with the start
			// marker '1', and row 8 all '-' when jumping.
			string[] rows = Enumerable.Repeat(new string('.', 16), 12).ToArray();
			rows[8] = jump ? new string('-', 16) : rows[8];
			rows[10] = row10;
			rows[11] = new string('#', 16);
			GameplayScreen screen = Play(100, rows);
			// 40 frames jumping, then 260 more, five seconds in all.
			Step(screen, tilt, 40, jump);
			Step(screen, tilt, 260);
			Player player = screen.level.Player;
			// X may be off by a pixel; Y must be exact.
			Assert.InRange(player.Position.X, x - 1, x + 1);
			Assert.Equal(y, player.Position.Y);
			Assert.True(player.IsOnGround);
		}
	}
}
