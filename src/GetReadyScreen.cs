/*
 * Countdown screen shown before a stage. It keeps the level index from its constructor, back and
 * play buttons with touch-flag trios, three beep flags and a public begin flag. It draws through
 * an offscreen target with a transition color.
 */
using System;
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

		/// <summary>
		/// Seconds counted since the screen came on: 3, 2 and 1 show a second each.
		/// </summary>
		float timer;

		static readonly Rectangle backArea = new Rectangle(40, 648, 160, 80), playArea = new Rectangle(784, 638, 200, 100);

		public GetReadyScreen (int levelIndex)
		{
			this.levelIndex = levelIndex;
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
			TransitionOffTime = TimeSpan.FromSeconds(0.5);
		}

		public override void LoadContent()
		{
			GlobalAssets.LoadExtraContent(ScreenManager.Game.Content);
			stageNumber = "Stage " + (levelIndex / 10 + 1);
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			if (IsExiting)
				return;

			timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
			// One beep as each of 3, 2 and 1 comes up.
			if (!beep1 || (timer >= 1 && !beep2) || (timer >= 2 && !beep3))
				AudioManager.PlaySound("beep");
			beep1 = true;
			beep2 = timer >= 1;
			beep3 = timer >= 2;

			if (timer >= 3)
				begin = true;
			if (begin)
				LoadingScreen.Load(ScreenManager, true, null, new GameplayScreen(levelIndex));
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}

		public override void HandleInput(InputState input)
		{
			if (input.UpdateButton(backArea, ref touchBack, ref wasTouchingBack, ref clickInBack) | input.IsBackPressed)
				LoadingScreen.Load(ScreenManager, false, null, new LevelSelectScreen(levelIndex / 10, true));
			if (input.UpdateButton(playArea, ref touchPlay, ref wasTouchingPlay, ref clickInPlay))
				begin = true;
		}

		public override void Draw(GameTime gameTime)
		{
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(GlobalAssets.playBackground, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.getReady, new Vector2(312, 100), Color.White);
			Vector2 size = GlobalAssets.alligators.MeasureString(stageNumber);
			spriteBatch.DrawString(GlobalAssets.alligators, stageNumber, new Vector2((Game1.ScreenWidth - size.X) / 2, 200), Color.White);
			spriteBatch.Draw(timer < 1 ? GlobalAssets.three : timer < 2 ? GlobalAssets.two : GlobalAssets.one, new Vector2(448, 300), Color.White);
			spriteBatch.Draw(touchBack ? GlobalAssets.backButtonTouch : GlobalAssets.backButton, backArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(touchPlay ? GlobalAssets.playGameButtonTouch : GlobalAssets.playGameButton, playArea.Location.ToVector2(), Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}
    }
}
