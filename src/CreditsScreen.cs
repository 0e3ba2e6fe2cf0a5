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

		public CreditsScreen()
		{
		}

		public override void LoadContent()
		{
		}

		public override void HandleInput(InputState input)
		{
		}

		public override void UnloadContent()
		{
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
		}

		public override void Draw(GameTime gameTime)
		{
		}
    }
}
