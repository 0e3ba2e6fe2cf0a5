/*
 * Credits screen with a back button and a second touch target named for games. Each button is
 * tracked by its own touch, was-touching and click-in flags. The screen also has an offscreen
 * render target and a transition color, and it runs the standard GameScreen load, input, update,
 * draw and unload passes.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using UIKit;
using Foundation;

namespace OCD
{
    class CreditsScreen : GameScreen
    {
		bool touchGames;
		bool wasTouchingGames;
		bool clickInGames;

		RenderTarget2D screenTarget;

		bool touchBack = false;
		bool wasTouchingBack = false;
		bool clickInBack = false;

        private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		Color TransitionColor;

		static readonly Rectangle backArea = new Rectangle(40, 648, 160, 80), gamesArea = new Rectangle(824, 648, 160, 80);

		public CreditsScreen()
		{
			TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
			TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
		}

		public override void LoadContent()
		{
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
		}

		public override void HandleInput(InputState input)
		{
			if (input.UpdateButton(backArea, ref touchBack, ref wasTouchingBack, ref clickInBack) | input.IsBackPressed)
				LoadingScreen.Load(ScreenManager, false, null, new MainMenuScreen());
			if (input.UpdateButton(gamesArea, ref touchGames, ref wasTouchingGames, ref clickInGames))
				UIApplication.SharedApplication.OpenUrl(new NSUrl("https://apps.apple.com/developer/id000000000"));
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		}

		public override void Draw(GameTime gameTime)
		{
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(GlobalAssets.background, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.creditTitle, new Vector2(312, 30), Color.White);
			spriteBatch.Draw(GlobalAssets.bloodHand, new Vector2(848, 16), Color.White);
			spriteBatch.Draw(GlobalAssets.programming, new Vector2(112, 140), Color.White);
			spriteBatch.Draw(GlobalAssets.graham, new Vector2(162, 200), Color.White);
			spriteBatch.Draw(GlobalAssets.levelDesign, new Vector2(112, 290), Color.White);
			spriteBatch.Draw(GlobalAssets.steve, new Vector2(162, 350), Color.White);
			spriteBatch.Draw(GlobalAssets.music, new Vector2(612, 140), Color.White);
			spriteBatch.Draw(GlobalAssets.rich, new Vector2(662, 200), Color.White);
			spriteBatch.Draw(GlobalAssets.stickmanArt, new Vector2(612, 290), Color.White);
			spriteBatch.Draw(GlobalAssets.sifter, new Vector2(662, 350), Color.White);
			spriteBatch.Draw(GlobalAssets.thanksTo, new Vector2(362, 440), Color.White);
			spriteBatch.Draw(GlobalAssets.darkDemon, new Vector2(412, 500), Color.White);
			spriteBatch.Draw(touchBack ? GlobalAssets.backButtonTouch : GlobalAssets.backButton, backArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(touchGames ? GlobalAssets.gamesButtonTouch : GlobalAssets.gamesButton, gamesArea.Location.ToVector2(), Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}
    }
}
