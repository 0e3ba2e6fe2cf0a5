/*
 * Checks how menus answer touches: a main-menu button, the UpdateButton rule, page dragging and
 * stage locking on level select, PageFlipTracker snapping, and the countdown handing on to
 * gameplay. Finger builds one touch at a point, Touch passes it to a screen's HandleInput without
 * running frames, and Showing looks for a screen type on the stack.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using OCD;
using OCD.Controls;
using Xunit;
using static Microsoft.Xna.Framework.Input.Touch.TouchLocationState;

namespace OCD.Tests
{
	public class MenuTests
	{
		static InputState Finger(TouchLocationState state, float x, float y)
		{
			return new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(0, state, new Vector2(x, y)) }) };
		}

		static void Touch(GameScreen screen, TouchLocationState state, float x, float y)
		{
			screen.HandleInput(Finger(state, x, y));
		}

		static bool Showing<T>()
		{
			return GameHost.Screens.GetScreens().OfType<T>().Any();
		}

		[Fact]
		public void AMainMenuButtonOpensItsScreenOnlyWhenReleasedOverIt()
		{
			var menu = new MainMenuScreen();
			GameHost.Show(menu);
			Touch(menu, Pressed, 512, 530);
			// Released at y 700, away from the button, so ten frames later the menu is still the
			// only screen.
			Touch(menu, Released, 512, 700);
			for (int i = 0; i < 10; i++)
				GameHost.Game.RunOneFrame();
			Assert.Same(menu, GameHost.Screens.GetScreens().Single());

			Touch(menu, Pressed, 512, 530);
			// Released at (520, 560), still over the button, so the credits open.
			Touch(menu, Released, 520, 560);
			GameHost.RunUntil(Showing<CreditsScreen>);
		}

		[Fact]
		public void AButtonIsTouchedWhileHeldAndNeedsItsPressOverIt()
		{
			// Reading Game starts the game before this check.
			Assert.NotNull(GameHost.Game);
			var area = new Rectangle(0, 0, 100, 100);
			bool touch = false, wasTouching = false, clickIn = false;
			Func<TouchLocationState, float, bool> frame = (state, x) =>
				Finger(state, x, 50).UpdateButton(area, ref touch, ref wasTouching, ref clickIn);

			// A press outside at x 150 gives false; the release inside then gives false too, as
			// the press was not over the button.
			Assert.False(frame(Pressed, 150));
			Assert.False(frame(Released, 50));
			// A press inside sets touch but gives false; only the release inside gives true and
			// clears touch.
			Assert.False(frame(Pressed, 50));
			Assert.True(touch);
			Assert.True(frame(Released, 50));
			Assert.False(touch);
		}

		[Fact]
		public void DraggingFlipsThePageAndATapStartsAnOpenStage()
		{
			var select = new LevelSelectScreen(0, false);
			GameHost.Show(select);
			Touch(select, Pressed, 700, 380);
			Touch(select, Moved, 500, 380);
			// The offset is the drag so far: 700 - 500 = 200.
			Assert.Equal(200, PageFlipControl.tracker.Offset);
			Touch(select, Released, 300, 380);
			Assert.Equal(1, PageFlipControl.tracker.CurrentPage);

			// Stage 2 opens only once stage 1 has a time.
			Touch(select, Pressed, 500, 380);
			// A 2 px move still counts as a tap, but stage 2 is shut while stage 1 has no time.
			Touch(select, Released, 502, 380);
			GameHost.Game.RunOneFrame();
			Assert.False(Showing<GetReadyScreen>());
			SaveComponent.stageTimes[0] = 60;
			try
			{
				Touch(select, Pressed, 500, 380);
				Touch(select, Released, 500, 380);
				GameHost.RunUntil(Showing<GetReadyScreen>);
			}
			finally
			{
				// Reset even on failure, so later tests find stage 1 with no time.
				SaveComponent.stageTimes[0] = 0;
			}
			var ready = GameHost.Screens.GetScreens().OfType<GetReadyScreen>().Single();
			// Page 1's first stage starts at level 10, the eleventh level.
			Assert.Equal(10, typeof(GetReadyScreen).GetField("levelIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ready));
		}

		[Fact]
		public void TheTrackerSnapsToTheNearestPageWithinTheRow()
		{
			var tracker = new PageFlipTracker { PageWidth = 600, PageCount = 3 };
			Action<float, float> drag = (from, to) =>
			{
				tracker.HandleTouch(Pressed, from);
				tracker.HandleTouch(Moved, to);
				tracker.HandleTouch(Released, to);
			};

			// A 250 px drag, under half the 600 px page, snaps back to page 0 after Update; a 350
			// px drag, over half, moves to page 1, with offset 1 × 600.
			drag(600, 350);
			tracker.Update(1);
			Assert.Equal(0, tracker.CurrentPage);
			Assert.Equal(0, tracker.Offset);
			drag(600, 250);
			tracker.Update(1);
			Assert.Equal(1, tracker.CurrentPage);
			Assert.Equal(600, tracker.Offset);
			// A drag is not a tap.
			Assert.False(tracker.Tapped);
			// Drags far past either end stop at the last page, 2, and the first, 0.
			drag(2000, 0);
			Assert.Equal(2, tracker.CurrentPage);
			drag(0, 3000);
			Assert.Equal(0, tracker.CurrentPage);
		}

		[Fact]
		public void TheCountdownHandsOnToTheStagesFirstLevel()
		{
			var ready = new GetReadyScreen(20);
			GameHost.Show(ready);
			// After 60 frames the countdown has not yet begun gameplay.
			for (int i = 0; i < 60; i++)
				GameHost.Game.RunOneFrame();
			Assert.False(ready.begin);
			GameHost.RunUntil(Showing<GameplayScreen>);
			Assert.True(ready.begin);
			Assert.Equal(20, GameHost.Screens.GetScreens().OfType<GameplayScreen>().Single().levelIndex);
		}
	}
}
