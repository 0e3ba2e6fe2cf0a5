/*
 * Drives the screen stack through GameHost one frame at a time to check the splash-to-menu flow,
 * saving the stack, trace output, input routing, hiding, delayed removal after an exit transition,
 * and LoadingScreen's hand-off. ProbeScreen records whether its content was loaded and how many
 * input calls it received, so tests can see which screens the manager served.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;
using OCD;
using Xunit;

namespace OCD.Tests
{
	public class ScreenManagerTests
	{
		/// <summary>A screen that records what the manager tells it.</summary>
		class ProbeScreen : GameScreen
		{
			public int inputs;
			public bool loaded;

			/// <summary>
			/// With the default off time of zero, an exiting probe can leave on the next update.
			/// </summary>
			public ProbeScreen(bool popup = false, double offSeconds = 0)
			{
				IsPopup = popup;
				TransitionOffTime = TimeSpan.FromSeconds(offSeconds);
			}

			public override void LoadContent() { loaded = true; }
			public override void HandleInput(InputState input) { inputs++; }
		}

		[Fact]
		public void StartingShowsTheSplashThenTheMainMenu()
		{
			GameHost.Show(new SplashScreen());
			Assert.IsType<SplashScreen>(GameHost.Screens.GetScreens().Single());
			// Wait in two steps: first until the menu appears, then until the splash has left, so
			// exactly one screen remains.
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Any(s => s is MainMenuScreen));
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Length == 1);
			Assert.IsType<MainMenuScreen>(GameHost.Screens.GetScreens().Single());
		}

		[Fact]
		public void SerializeStateStoresTheStackAndReplacesTheOldOne()
		{
			GameHost.Show(new ProbeScreen());
			GameHost.Screens.SerializeState();
			GameHost.Screens.AddScreen(new CreditsScreen(), null);
			// Both saves must write to the same file, so one file remains, listing the screens
			// bottom first by assembly-qualified type name.
			GameHost.Screens.SerializeState();

			using (var storage = IsolatedStorageFile.GetUserStoreForApplication())
			{
				Assert.Single(storage.GetFileNames("ScreenManager/*"));
				using (var reader = new BinaryReader(storage.OpenFile("ScreenManager/ScreenList.dat", FileMode.Open)))
				{
					Assert.Equal(typeof(ProbeScreen).AssemblyQualifiedName, reader.ReadString());
					Assert.Equal(typeof(CreditsScreen).AssemblyQualifiedName, reader.ReadString());
				}
			}
		}

		[Fact]
		public void TraceListsTheScreens()
		{
			GameHost.Show(new ProbeScreen());
			var output = new StringWriter();
			TextWriter console = Console.Out;
			// Trace output goes to the console, so it is captured here and the console is put back
			// before the assertion.
			Console.SetOut(output);
			GameHost.Screens.TraceEnabled = true;
			GameHost.Game.RunOneFrame();
			GameHost.Screens.TraceEnabled = false;
			Console.SetOut(console);
			Assert.Contains("ProbeScreen", output.ToString());
		}

		[Fact]
		public void OnlyTheTopScreenTakesInputAndAFullScreenHidesThoseBelow()
		{
			var bottom = new ProbeScreen();
			var popup = new ProbeScreen(popup: true);
			GameHost.Show(bottom);
			GameHost.Screens.AddScreen(popup, null);
			// After one frame only the popup, which is on top, gets input; a popup does not cover,
			// so the bottom screen stays Active.
			GameHost.Game.RunOneFrame();
			Assert.True(bottom.loaded);
			Assert.Equal(0, bottom.inputs);
			Assert.NotEqual(0, popup.inputs);
			Assert.Equal(ScreenState.Active, bottom.ScreenState);

			int popupInputs = popup.inputs;
			// A full-screen probe on top hides the bottom screen and takes input away from the
			// popup.
			GameHost.Screens.AddScreen(new ProbeScreen(), null);
			GameHost.Game.RunOneFrame();
			Assert.Equal(ScreenState.Hidden, bottom.ScreenState);
			Assert.Equal(popupInputs, popup.inputs);
		}

		[Fact]
		public void AnExitingScreenIsRemovedOnlyAfterItsTransition()
		{
			// The 0.2-second off transition keeps the screen on the stack for several frames after
			// ExitScreen.
			var screen = new ProbeScreen(offSeconds: 0.2);
			GameHost.Show(screen);
			GameHost.Game.RunOneFrame();
			screen.ExitScreen();
			GameHost.Game.RunOneFrame();
			Assert.Contains(screen, GameHost.Screens.GetScreens());
			GameHost.RunUntil(() => !GameHost.Screens.GetScreens().Contains(screen));
		}

		[Fact]
		public void LoadingScreenHandsOnOnlyAfterTheOthersAreGone()
		{
			var old = new ProbeScreen(offSeconds: 0.2);
			var next = new ProbeScreen();
			GameHost.Show(old);
			// The old screen is told to exit at once, but next is only added after every other
			// screen has gone.
			LoadingScreen.Load(GameHost.Screens, false, null, next);
			Assert.True(old.IsExiting);
			Assert.DoesNotContain(next, GameHost.Screens.GetScreens());
			GameHost.RunUntil(() => GameHost.Screens.GetScreens().Contains(next));
			Assert.DoesNotContain(old, GameHost.Screens.GetScreens());
			Assert.Single(GameHost.Screens.GetScreens());
		}
	}
}
