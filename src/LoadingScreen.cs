/*
 * Keeps the screens to load, the slow-loading flag and whether the previous screens are gone, and
 * draws a text message through an offscreen target with a transition color. Load receives the
 * ScreenManager, the slow flag, an optional controlling player and the screens to activate
 * afterwards.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace OCD
{
	/// <summary>
	/// The loading screen coordinates transitions between the menu system and the
	/// game itself. Normally one screen will transition off at the same time as
	/// the next screen is transitioning on, but for larger transitions that can
	/// take a longer time to load their data, we want the menu system to be entirely
	/// gone before we start loading the game. This is done as follows:
	/// 
	/// - Tell all the existing screens to transition off.
	/// - Activate a loading screen, which will transition on at the same time.
	/// - The loading screen watches the state of the previous screens.
	/// - When it sees they have finished transitioning off, it activates the real
	///   next screen, which may take a long time to load its data. The loading
	///   screen will be the only thing displayed while this load is taking place.
	/// </summary>
	class LoadingScreen : GameScreen
	{
		bool loadingIsSlow;
		bool otherScreensAreGone;

		ContentManager content;
		GameScreen[] screensToLoad;

		RenderTarget2D screenTarget;
		string text;

		Color TransitionColor;

		#region Initialization


		/// <summary>
		/// The constructor is private: loading screens should
		/// be activated via the static Load method instead.
		/// </summary>
		private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow,
							  GameScreen[] screensToLoad)
		{
			this.loadingIsSlow = loadingIsSlow;
			this.screensToLoad = screensToLoad;

			this.TransitionOnTime = TimeSpan.FromSeconds(0.5);

			screenTarget = new RenderTarget2D(screenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
			text = "Loading...";
		}


		/// <summary>
		/// Activates the loading screen. This method is
		/// responsible for making sure the previous screens are
		/// gone. If any of the previous screens are set to be
		/// hidden, it will not necessarily be gone by the next
		/// update cycle. To ensure they are all gone, we need
		/// to call update once each, then check.
		/// </summary>
		public static void Load(ScreenManager screenManager, bool loadingIsSlow,
								PlayerIndex? controllingPlayer,
								params GameScreen[] screensToLoad)
		{
			foreach (GameScreen screen in screenManager.GetScreens())
				screen.ExitScreen();

			screenManager.AddScreen(new LoadingScreen(screenManager, loadingIsSlow, screensToLoad), controllingPlayer);
		}


        #endregion

		#region Update and Draw
        public override void UnloadContent()
        { 
			screenTarget.Dispose();
        }      
		public override void Update(GameTime gameTime, bool otherScreenHasFocus,
									bool coveredByOtherScreen)
        {
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

			// Once the others are gone, hand on to the screens that were waiting.
			if (otherScreensAreGone)
			{
				ScreenManager.RemoveScreen(this);

				foreach (GameScreen screen in screensToLoad)
				{
					if (screen != null)
						ScreenManager.AddScreen(screen, ControllingPlayer);
				}

				// A long load would otherwise make the game try to catch up.
				ScreenManager.Game.ResetElapsedTime();
			}
		}

		public override void Draw(GameTime gameTime)
		{
			// Drawing while alone on the stack means the others have gone, and the loading text has
			// been shown once before the slow load starts.
			if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
				otherScreensAreGone = true;

			if (!loadingIsSlow)
				return;

			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			Vector2 size = GlobalAssets.whiteRabbit.MeasureString(text);
			spriteBatch.DrawString(GlobalAssets.whiteRabbit, text,
				new Vector2(Game1.ScreenWidth, Game1.ScreenHeight) / 2 - size / 2, Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}

		#endregion
	}
}
