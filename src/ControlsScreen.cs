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

		AnimationPlayer coinPlayer;
		SpriteBatchRenderer myRenderer;
		float stateTime;

		static readonly Rectangle backArea = new Rectangle(40, 648, 160, 80), nextArea = new Rectangle(824, 648, 160, 80),
			floor = new Rectangle(40, 544, 512, 40);
		static readonly Vector2 start = new Vector2(100, 496), coin1 = new Vector2(220, 496), coin2 = new Vector2(360, 340);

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
			GlobalAssets.LoadExtraContent(ScreenManager.Game.Content);
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
			demoPlayer = new DemoPlayer(floor, start) { GravityAcceleration = 4000 };
			demoPlayer.LoadContent(ScreenManager.Game.Content);
			coinSpin = new Animation(GlobalAssets.coinSheet, 0.1f, true, 8);
			coinPlayer.PlayAnimation(coinSpin);
			coin1Scale = coin2Scale = 1;
			coinBlingEffect = DemoPlayer.Burst(Color.Gold, 250, 600);
			myRenderer = new SpriteBatchRenderer { GraphicsDeviceService = ScreenManager.Game.Services.GetService<IGraphicsDeviceService>() };
			myRenderer.LoadContent(ScreenManager.Game.Content);
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}

		/// <summary>
		/// The demo's states: spawn, tilt right over coin 1, tap to jump to coin 2, tilt back, exit.
		/// </summary>
		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			stateTime += elapsed;
			demoPlayer.isSpawning = movementState == 0;
			demoPlayer.movement = movementState == 1 ? 1 : movementState == 3 ? -1 : 0;
			demoPlayer.isJumping = isTapping = movementState == 2 && stateTime < 0.15f;
			handOffset = MathHelper.Lerp(handOffset, isTapping ? 16 : 0, 0.3f);
			deviceRotation = MathHelper.Lerp(deviceRotation, demoPlayer.movement * 0.3f, 0.1f);
			float x = demoPlayer.Position.X;
			if (movementState == 1 ? x >= coin2.X - 50 : movementState == 2 ? stateTime > 0.3f && demoPlayer.IsOnGround : movementState == 3 ? x <= start.X : stateTime > 0.8f)
			{
				movementState = (movementState + 1) % 5;
				stateTime = 0;
				if (movementState == 4)
					demoPlayer.OnReachedExit();
				if (movementState == 0)
				{
					demoPlayer.Reset(start);
					coin1Collected = coin2Collected = false;
					coin1Scale = coin2Scale = 1;
				}
			}
			demoPlayer.Update(gameTime);
			demoPlayer.UpdateParticles(gameTime);
			Collect(coin1, ref coin1Collected, ref coin1Scale, elapsed);
			Collect(coin2, ref coin2Collected, ref coin2Scale, elapsed);
			coinBlingEffect.Update(elapsed);
			foreach (AbstractEmitter emitter in coinBlingEffect)
				PerformParticleCollision(emitter);
		}

		void Collect(Vector2 coin, ref bool collected, ref float scale, float elapsed)
		{
			Vector2 distance = coin - demoPlayer.Position;
			if (!collected && System.Math.Abs(distance.X) < 40 && System.Math.Abs(distance.Y) < 64)
			{
				collected = true;
				AudioManager.CoinSound();
				coinBlingEffect.Trigger(coin);
			}
			if (collected)
				scale = MathHelper.Max(0, scale - 4 * elapsed);
		}

		public override void HandleInput(InputState input)
		{
			bool back = input.UpdateButton(backArea, ref touchBack, ref wasTouchingBack, ref clickInBack) | input.IsBackPressed;
			float page = pageNumber + (input.UpdateButton(nextArea, ref touchNext, ref wasTouchingNext, ref ClickInNext) ? 1 : 0) - (back ? 1 : 0);
			if (page >= 0 && page <= 3)
				pageNumber = page;
			else if (pressedHelp)
				LoadingScreen.Load(ScreenManager, false, null, new LevelSelectScreen(0, true));
			else
				ExitScreen();
		}

		public override void Draw(GameTime gameTime)
		{
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			GraphicsDevice graphics = ScreenManager.GraphicsDevice;
			Texture2D tilt = GlobalAssets.tiltDevice;

			graphics.SetRenderTarget(screenTarget);
			graphics.Clear(Color.Black);
			spriteBatch.Begin();
			spriteBatch.Draw(GlobalAssets.background, Vector2.Zero, Color.White);
			spriteBatch.Draw(new[] { GlobalAssets.tutorial, GlobalAssets.tip1, GlobalAssets.tip2, GlobalAssets.tip3 }[(int)pageNumber], new Vector2(112, 16), Color.White);
			spriteBatch.Draw(GlobalAssets.demoBox, new Vector2(40, 200), Color.White);
			spriteBatch.Draw(GlobalAssets.blank, floor, Color.DimGray);
			if (coin1Scale > 0)
				coinPlayer.Draw(gameTime, spriteBatch, coin1, SpriteEffects.None, coin1Scale);
			if (coin2Scale > 0)
				coinPlayer.Draw(gameTime, spriteBatch, coin2, SpriteEffects.None, coin2Scale);
			demoPlayer.Draw(gameTime, spriteBatch, Color.White);
			spriteBatch.Draw(tilt, new Vector2(760, 292), null, Color.White, deviceRotation, new Vector2(tilt.Width, tilt.Height) / 2, 1, SpriteEffects.None, 0);
			spriteBatch.Draw(GlobalAssets.deviceHands, new Vector2(600, 408), Color.White);
			spriteBatch.Draw(GlobalAssets.device, new Vector2(632, 432), Color.White);
			spriteBatch.Draw(isTapping ? GlobalAssets.handTap : GlobalAssets.hand, new Vector2(728, 480 + handOffset), Color.White);
			spriteBatch.Draw(GlobalAssets.tapToJump, new Vector2(250, 596), Color.White);
			spriteBatch.Draw(touchBack ? GlobalAssets.backButtonTouch : GlobalAssets.backButton, backArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(touchNext ? GlobalAssets.nextButtonTouch : GlobalAssets.nextButton, nextArea.Location.ToVector2(), Color.White);
			spriteBatch.End();
			myRenderer.RenderEffect(coinBlingEffect);
			demoPlayer.DrawParticles(spriteBatch, Matrix.Identity, Vector3.Zero, myRenderer);
			graphics.SetRenderTarget(null);

			spriteBatch.Begin();
			spriteBatch.Draw(screenTarget, Vector2.Zero, TransitionColor);
			spriteBatch.End();
		}

		/// <summary>
		/// Bling particles bounce off the demo floor rather than fall through it.
		/// </summary>
		public void PerformParticleCollision(ProjectMercury.Emitters.AbstractEmitter emitter)
		{
			for (int i = 0; i < emitter.Particles.Count; i++)
			{
				Particle particle = emitter.Particles[i];
				if (particle.Position.Y > floor.Top)
				{
					particle.Position.Y = floor.Top;
					particle.Velocity.Y *= -0.5f;
					emitter.Particles[i] = particle;
				}
			}
		}
    }
}
