/*
 * Sets up a 1024 by 768 window, registers the screen manager as a component, initialises audio,
 * saving and the accelerometer, and starts on the splash screen; each frame clears to black before
 * the components draw, and closing the game stores the screen stack first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	public class Game1 : Game
	{
		public static int ScreenWidth = 1024;
		public static int ScreenHeight = 768;

		GraphicsDeviceManager graphics;
		public ScreenManager screenManager;

		public Game1()
		{
			graphics = new GraphicsDeviceManager(this);
			graphics.PreferredBackBufferWidth = ScreenWidth;
			graphics.PreferredBackBufferHeight = ScreenHeight;
			Content.RootDirectory = "Content";
			IsMouseVisible = true;

			screenManager = new ScreenManager(this);
			Components.Add(screenManager);

			AudioManager.Initialize(this);
			SaveComponent.Initialize(this);
			Accelerometer.Initialize();

			screenManager.AddScreen(new SplashScreen(), null);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.Black);
			base.Draw(gameTime);
		}

		/// <summary>
		/// Stores the screen stack as the game closes.
		/// </summary>
		protected override void OnExiting(object sender, ExitingEventArgs args)
		{
			screenManager.SerializeState();
			base.OnExiting(sender, args);
		}
	}
}
