/*
 * Countdown screen shown before a stage. It keeps the level index from its constructor, back and
 * play buttons with touch-flag trios, three beep flags and a public begin flag. It draws through
 * an offscreen target with a transition color.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;

namespace OCD
{
    class GetReadyScreen : GameScreen
    {
		/// <summary>
		/// Public, so other code can read or set it directly.
		/// </summary>
		public bool begin;

		int levelIndex;
		string stageNumber;

		RenderTarget2D screenTarget;

		bool touchBack = false;
		bool wasTouchingBack = false;
		bool clickInBack = false;

		bool touchPlay = false;
		bool wasTouchingPlay = false;
		bool clickInPlay = false;

        private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		bool beep1 = false;
		bool beep2 = false;
		bool beep3 = false;

		Color TransitionColor;

		public GetReadyScreen (int levelIndex)
		{
			this.levelIndex = levelIndex;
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

		public override void HandleInput(InputState input)
		{
		}

		public override void Draw(GameTime gameTime)
		{
		}
    }
}
