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
		bool clickInNext = false;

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

		static readonly Rectangle floor = new Rectangle(40, 544, 512, 40);
		static readonly Vector2 start = new Vector2(100, 544), coin1 = new Vector2(220, 520), coin2 = new Vector2(360, 340);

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
			coinPlayer.PlayAnimation(coinSpin = new Animation(GlobalAssets.coinSheet, 0.1f, true, 8));
			coinBlingEffect = GameplayScreen.Effect(Color.Gold, 10, 1, 250, new Vector2(0, 600));
			myRenderer = new SpriteBatchRenderer { GraphicsDeviceService = ScreenManager.Game.Services.GetService<IGraphicsDeviceService>() };
			myRenderer.LoadContent(ScreenManager.Game.Content);
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}

		/// <summary>
		/// The demo: spawn, run right over coin 1, jump to coin 2, run back, exit.
		/// </summary>
		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds, x = demoPlayer.Position.X;
			if (movementState == 1 ? x >= coin2.X - 50 : movementState == 2 ? stateTime > 0.3f && demoPlayer.IsOnGround : movementState == 3 ? x <= start.X : stateTime > 0.8f)
			{
				movementState = (movementState + 1) % 5;
				stateTime = 0;
			}
			stateTime += elapsed;
			if (movementState == 0)
			{
				demoPlayer.Reset(start);
				coin1Collected = coin2Collected = false;
				coin1Scale = coin2Scale = 1;
			}
			if (movementState == 4)
				demoPlayer.OnReachedExit();
			demoPlayer.isSpawning = movementState == 0;
			demoPlayer.movement = movementState == 1 ? 1 : movementState == 3 ? -1 : 0;
			demoPlayer.isJumping = isTapping = movementState == 2 && stateTime < 0.15f;
			deviceRotation = demoPlayer.movement * 0.3f;
			demoPlayer.Update(gameTime);
			demoPlayer.UpdateParticles(gameTime);
			Collect(coin1, ref coin1Collected, ref coin1Scale);
			Collect(coin2, ref coin2Collected, ref coin2Scale);
			coinBlingEffect.Update(elapsed);
			foreach (AbstractEmitter emitter in coinBlingEffect)
				PerformParticleCollision(emitter);
		}

		void Collect(Vector2 coin, ref bool collected, ref float scale)
		{
			if (!collected && Vector2.Distance(coin, demoPlayer.Position) < 56)
			{
				collected = true;
				scale = 0;
				AudioManager.CoinSound();
				coinBlingEffect.Trigger(coin);
			}
		}

		public override void HandleInput(InputState input)
		{
			bool back = input.UpdateButton(new Rectangle(40, 648, 160, 80), ref touchBack, ref wasTouchingBack, ref clickInBack) | input.IsBackPressed;
			float page = pageNumber + (input.UpdateButton(new Rectangle(824, 648, 160, 80), ref touchNext, ref wasTouchingNext, ref clickInNext) ? 1 : 0) - (back ? 1 : 0);
			if (page >= 0 && page <= 3)
				pageNumber = page;
			else if (pressedHelp)
				LoadingScreen.Load(ScreenManager, false, null, new LevelSelectScreen(0, true));
			else
				ExitScreen();
		}

		public override void Draw(GameTime gameTime)
		{
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			System.Action<Texture2D, int, int> draw = (texture, x, y) => spriteBatch.Draw(texture, new Vector2(x, y), Color.White);
			draw(GlobalAssets.background, 0, 0);
			draw(new[] { GlobalAssets.tutorial, GlobalAssets.tip1, GlobalAssets.tip2, GlobalAssets.tip3 }[(int)pageNumber], 112, 16);
			draw(GlobalAssets.demoBox, 40, 200);
			spriteBatch.Draw(GlobalAssets.blank, floor, Color.DimGray);
			coinPlayer.Draw(gameTime, spriteBatch, coin1, SpriteEffects.None, coin1Scale);
			coinPlayer.Draw(gameTime, spriteBatch, coin2, SpriteEffects.None, coin2Scale);
			demoPlayer.Draw(gameTime, spriteBatch, Color.White);
			spriteBatch.Draw(GlobalAssets.tiltDevice, new Vector2(760, 292), null, Color.White, deviceRotation, new Vector2(128, 96), 1, SpriteEffects.None, 0);
			draw(GlobalAssets.deviceHands, 600, 408);
			draw(GlobalAssets.device, 632, 432);
			draw(isTapping ? GlobalAssets.handTap : GlobalAssets.hand, 728, 480);
			draw(GlobalAssets.tapToJump, 250, 596);
			draw(touchBack ? GlobalAssets.backButtonTouch : GlobalAssets.backButton, 40, 648);
			draw(touchNext ? GlobalAssets.nextButtonTouch : GlobalAssets.nextButton, 824, 648);
			spriteBatch.End();
			myRenderer.RenderEffect(coinBlingEffect);
			demoPlayer.DrawParticles(spriteBatch, Matrix.Identity, Vector3.Zero, myRenderer);
			spriteBatch.Begin();
			DrawTarget(screenTarget, Color.White * TransitionAlpha);
		}

		public void PerformParticleCollision(AbstractEmitter emitter)
		{
			// Bling bounces off the demo floor.
			foreach (ref Particle particle in System.Runtime.InteropServices.CollectionsMarshal.AsSpan(emitter.Particles))
				if (particle.Position.Y > floor.Top)
					particle.Velocity.Y = -System.Math.Abs(particle.Velocity.Y) / 2;
		}
    }
}
