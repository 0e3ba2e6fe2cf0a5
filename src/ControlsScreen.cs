/*
 * Tutorial screen that opens on a page given by the caller. It holds a DemoPlayer, a spinning-coin
 * Animation with two collectible coins and a coin bling particle effect. The back and next buttons
 * each keep a trio of touch flags, read alongside a TouchCollection and the previous touch state.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using UIKit;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Renderers;
using ProjectMercury.Modifiers;

namespace OCD
{
    class ControlsScreen : GameScreen
    {
		float handOffset = 0;
		public float pageNumber = 0;
		bool isTapping = false;
		RenderTarget2D screenTarget;
		float deviceRotation;
		
		bool touchBack = false;
		bool wasTouchingBack = false;
		bool clickInBack = false;

		bool touchNext = false;
		bool wasTouchingNext = false;
		bool ClickInNext = false;

        private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		DemoPlayer demoPlayer;

		int movementState = 0;

		Animation coinSpin;

		/// <summary>
		/// Each coin has its own collected flag and its own scale, so the two can be handled
		/// independently.
		/// </summary>
		private bool coin1Collected;
		private bool coin2Collected;

		private float coin1Scale;
		private float coin2Scale;

		bool pressedHelp;

		public ProjectMercury.ParticleEffect coinBlingEffect;

		Color TransitionColor;

		/// <summary>
		/// Stores the page, held as a float, and whether help was pressed; nothing else is set up
		/// here.
		/// </summary>
		public ControlsScreen(float pageNumber, bool pressedHelp)
		{
			this.pageNumber = pageNumber;
			this.pressedHelp = pressedHelp;
		}

		public override void LoadContent()
		{
		}

		public override void UnloadContent()
		{
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
		}

		public override void HandleInput(InputState input)
		{
		}

		public override void Draw(GameTime gameTime)
		{
		}

		public void PerformParticleCollision(ProjectMercury.Emitters.AbstractEmitter emitter)
		{
		}
    }
}
