using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using OCD;

namespace OCD.Tests
{
	/// <summary>
	/// Starts the real game once for the tests that need it (MonoGame runs one game at a time),
	/// and steps it frame by frame.
	/// </summary>
	public static class GameHost
	{
		static Game1 game;

		public static Game1 Game
		{
			get
			{
				if (game == null)
				{
					game = new Game1();
					game.RunOneFrame();
					// With no window manager, the window under the pointer has the focus.
					Mouse.SetPosition(10, 10);
					game.RunOneFrame();
				}
				return game;
			}
		}

		public static ScreenManager Screens { get { return Game.screenManager; } }

		/// <summary>Runs frames until done says so, failing after limit frames.</summary>
		public static void RunUntil(Func<bool> done, int limit = 600)
		{
			for (int i = 0; i < limit; i++)
			{
				if (done())
					return;
				Game.RunOneFrame();
			}
			throw new TimeoutException("condition not reached in " + limit + " frames");
		}

		/// <summary>Removes every screen, then adds screen alone.</summary>
		public static void Show(GameScreen screen)
		{
			foreach (GameScreen old in Screens.GetScreens())
				Screens.RemoveScreen(old);
			Screens.AddScreen(screen, null);
		}
	}
}
