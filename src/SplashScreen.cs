/*
 * Startup screen holding two textures, its own ContentManager, an offscreen render target and a
 * transition color. It runs through the usual GameScreen load, update, draw and unload passes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    class SplashScreen : GameScreen
    {
		Texture2D eldeVia;
		Texture2D mivaZa;

		RenderTarget2D screenTarget;

		Color TransitionColor;

        ContentManager content;

		/// <summary>
		/// Seconds the logos have been fully shown.
		/// </summary>
		float shownTime;

		public SplashScreen()
		{
			TransitionOnTime = System.TimeSpan.FromSeconds(1);
			TransitionOffTime = System.TimeSpan.FromSeconds(1);
		}

		public override void LoadContent()
		{
			content = new ContentManager(ScreenManager.Game.Services, "Content");
			eldeVia = content.Load<Texture2D>("Textures/eldeVia");
			mivaZa = content.Load<Texture2D>("Textures/mivaZa");
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

			if (ScreenState != ScreenState.Active || IsExiting)
				return;

			shownTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
			if (shownTime >= 1.5f)
			{
				ExitScreen();
				ScreenManager.AddScreen(new MainMenuScreen(), null);
			}
		}

		public override void UnloadContent()
		{
			content.Unload();
			screenTarget.Dispose();
		}

		public override void Draw(GameTime gameTime)
		{
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(eldeVia, new Vector2((Game1.ScreenWidth - eldeVia.Width) / 2, Game1.ScreenHeight / 2 - eldeVia.Height - 20), Color.White);
			spriteBatch.Draw(mivaZa, new Vector2((Game1.ScreenWidth - mivaZa.Width) / 2, Game1.ScreenHeight / 2 + 20), Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}
    }
}
