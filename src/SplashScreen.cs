/*
 * Startup screen holding two textures, its own ContentManager, an offscreen render target and a
 * transition color. It runs through the usual GameScreen load, update, draw and unload passes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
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

		public SplashScreen()
		{
		}

		public override void LoadContent()
		{
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
		}

		public override void UnloadContent()
		{
		}

		public override void Draw(GameTime gameTime)
		{
		}
    }
}
