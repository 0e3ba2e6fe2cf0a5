/*
 * Keeps the screens to load, the slow-loading flag and whether the previous screens are gone, and
 * draws a text message through an offscreen target with a transition color. Load receives the
 * ScreenManager, the slow flag, an optional controlling player and the screens to activate
 * afterwards. Because screensToLoad is a params array, a caller may pass any number of screens,
 * and passing none yields an empty array rather than null.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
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
		/// <summary>
		/// Chosen by the caller of Load and stored by the constructor.
		/// </summary>
		bool loadingIsSlow;
		bool otherScreensAreGone;

		ContentManager content;
		/// <summary>
		/// Holds the same array instance that was passed in, not a copy.
		/// </summary>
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

			// Half a second, as a TimeSpan of 500 milliseconds.
			this.TransitionOnTime = TimeSpan.FromSeconds(0.5);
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
		}


        #endregion

		#region Update and Draw
        public override void UnloadContent()
        { 
        }      
		public override void Update(GameTime gameTime, bool otherScreenHasFocus,
									bool coveredByOtherScreen)
        {
		}

		public override void Draw(GameTime gameTime)
		{
		}

		#endregion
	}
}
