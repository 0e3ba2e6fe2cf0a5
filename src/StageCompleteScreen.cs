/*
 * Results screen for a finished stage. It keeps the stage title, the time and death strings, three
 * stars each with its own scale and particle trigger, and a new-best marker with its own scale and
 * triggers. Leaderboard, next and rate buttons each have touch-flag trios. Screen-shake offsets
 * and a star bling particle effect add to the display, and saveAndExit is a private helper.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;
using UIKit;
using Foundation;
using ProjectMercury;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;


namespace OCD
{
    class StageCompleteScreen : GameScreen
    {
		
		Texture2D stageTitle;

		string totalDeathString;
		string timeString;

		int levelIndex;

		RenderTarget2D screenTarget;

        private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		bool touchLeaderboard = false;
		bool wasTouchingLeaderboard = false;
		bool clickInLeaderboard = false;

		bool nextTouch = false;
		bool wasTouchingNext = false;
		bool clickInNext = false;

		bool touchRate = false;
		bool wasTouchingRate = false;
		bool clickInRate = false;

		int totalDeaths = 0;

		bool playSong;

		string nextStarString;
		int stageStars;

		float starOneScale;
		float starTwoScale;
		float starThreeScale;
		float newBestScale;

		bool particleOneTrigger;
		bool particleTwoTrigger;
		bool particleThreeTrigger;

		Random random; 
		int screenShakeX;
		int screenShakeY;

		ProjectMercury.ParticleEffect starBlingEffect;

		bool isNewBest;
		bool newBestTrigger;
		bool bestSoundTrigger;

		Color TransitionColor;
		Color deathStringColor; 

		/// <summary>
		/// The stage's time in seconds, seconds this screen has shown, and how hard it shakes.
		/// </summary>
		float time, shownTime, shake;
		SpriteBatchRenderer renderer;

		/// <summary>
		/// Seconds a stage may take for one, two and three stars.
		/// </summary>
		static readonly float[] starTimes = { 120, 90, 60 };
		static readonly Rectangle leaderboardArea = new Rectangle(212, 620, 160, 80), rateArea = new Rectangle(432, 620, 160, 80), nextArea = new Rectangle(652, 620, 160, 80);

		public StageCompleteScreen(int levelIndex, TimeSpan stageTime, int totalDeaths)
		{
			this.levelIndex = levelIndex;
			this.totalDeaths = totalDeaths;
			random = new Random();
			time = (float)stageTime.TotalSeconds;
			timeString = stageTime.ToString(@"m\:ss\.ff");
			totalDeathString = totalDeaths.ToString();
			deathStringColor = totalDeaths == 0 ? Color.Gold : Color.Red;
			stageStars = starTimes.Count(t => time <= t);
			nextStarString = stageStars == 3 ? "ALL STARS" : "NEXT STAR UNDER " + TimeSpan.FromSeconds(starTimes[stageStars]).ToString(@"m\:ss");
			float best = SaveComponent.stageTimes[levelIndex / 10];
			isNewBest = best == 0 || time < best;
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
		}

		public override void LoadContent()
		{
			GlobalAssets.LoadExtraContent(ScreenManager.Game.Content);
			stageTitle = GlobalAssets.StageTitles[levelIndex / 10];
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
			starBlingEffect = new ParticleEffect { new CircleEmitter { Radius = 32, Ring = true, Radiate = true, Term = 0.8f,
				ReleaseQuantity = 40, ReleaseSpeedMin = 60, ReleaseSpeedMax = 240, ParticleTexture = GlobalAssets.particle001,
				ReleaseColour = Color.Gold.ToVector3(), Modifiers = { new OpacityModifier() } } };
			renderer = new SpriteBatchRenderer { GraphicsDeviceService = ScreenManager.Game.Services.GetService<IGraphicsDeviceService>() };
			renderer.LoadContent(ScreenManager.Game.Content);
		}

		void saveAndExit()
		{
			int stage = levelIndex / 10;
			if (isNewBest)
			{
				SaveComponent.stageTimes[stage] = time;
				SaveComponent.stageStars[stage] = stageStars;
				SaveComponent.SaveStageTimes();
				ScreenManager.CheckAchievements();
			}
			LoadingScreen.Load(ScreenManager, false, null, stage < 7 ? (GameScreen)new GetReadyScreen((stage + 1) * 10) : new LevelSelectScreen(stage, true));
		}

		public override void HandleInput(InputState input)
		{
			if (input.UpdateButton(leaderboardArea, ref touchLeaderboard, ref wasTouchingLeaderboard, ref clickInLeaderboard))
			{
				if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
					SaveComponent.NoLeaderboardPopUp();
				else // stands in for reporting the score
					Console.WriteLine("[leaderboard] stage " + (levelIndex / 10 + 1) + ": " + time);
			}
			if (input.UpdateButton(rateArea, ref touchRate, ref wasTouchingRate, ref clickInRate))
				UIApplication.SharedApplication.OpenUrl(new NSUrl("https://apps.apple.com/app/ocd"));
			if (input.UpdateButton(nextArea, ref nextTouch, ref wasTouchingNext, ref clickInNext) || input.IsBackPressed)
				saveAndExit();
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			shownTime += elapsed;
			starOneScale = Land(0.6f, stageStars > 0, ref particleOneTrigger, new Vector2(432, 470));
			starTwoScale = Land(1f, stageStars > 1, ref particleTwoTrigger, new Vector2(512, 470));
			starThreeScale = Land(1.4f, stageStars > 2, ref particleThreeTrigger, new Vector2(592, 470));
			newBestScale = Land(1.8f, isNewBest, ref newBestTrigger, new Vector2(820, 470));
			if (newBestTrigger && !bestSoundTrigger)
				AudioManager.NewBestSound();
			bestSoundTrigger = newBestTrigger;
			shake = Math.Max(0, shake - elapsed * 40);
			screenShakeX = random.Next(-(int)shake, (int)shake + 1);
			screenShakeY = random.Next(-(int)shake, (int)shake + 1);
			starBlingEffect.Update(elapsed);
		}

		/// <summary>
		/// Scale of a mark landing at the given second: none before (or when not earned), shrinking
		/// from 3 to 1 as it lands, where it blings, stamps and shakes the screen once.
		/// </summary>
		float Land(float at, bool earned, ref bool trigger, Vector2 position)
		{
			if (!earned || shownTime < at - 0.3f)
				return 0;
			if (shownTime >= at && !trigger)
			{
				trigger = true;
				starBlingEffect.Trigger(position);
				shake = 12;
				AudioManager.StampSound();
			}
			return 1 + Math.Max(0, at - shownTime) * 6.67f;
		}

		public override void Draw(GameTime gameTime)
		{
			Matrix shakeTransform = Matrix.CreateTranslation(screenShakeX, screenShakeY, 0);
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.End();
			spriteBatch.Begin(transformMatrix: shakeTransform);
			spriteBatch.Draw(GlobalAssets.background, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.completeTitle, new Vector2(312, 60), Color.White);
			spriteBatch.Draw(GlobalAssets.resultsBox, new Vector2(212, 184), Color.White);
			spriteBatch.Draw(stageTitle, new Vector2(312, 194), Color.White);
			spriteBatch.Draw(GlobalAssets.totalTime, new Vector2(232, 284), Color.White);
			spriteBatch.DrawString(GlobalAssets.whiteRabbit, timeString, new Vector2(560, 294), Color.White);
			spriteBatch.Draw(GlobalAssets.totalDeathsTex, new Vector2(232, 354), Color.White);
			spriteBatch.DrawString(GlobalAssets.whiteRabbit, totalDeathString, new Vector2(560, 364), deathStringColor);
			float[] scales = { starOneScale, starTwoScale, starThreeScale };
			for (int i = 0; i < 3; i++)
				spriteBatch.Draw(GlobalAssets.starAward, new Vector2(432 + i * 80, 470), null, Color.White, 0, new Vector2(32), scales[i], SpriteEffects.None, 0);
			spriteBatch.DrawString(GlobalAssets.whiteRabbitSmall, nextStarString, new Vector2(512 - GlobalAssets.whiteRabbitSmall.MeasureString(nextStarString).X / 2, 520), Color.White);
			spriteBatch.Draw(GlobalAssets.newBest, new Vector2(820, 470), null, Color.White, -0.3f, new Vector2(150, 40), newBestScale, SpriteEffects.None, 0);
			spriteBatch.Draw(touchLeaderboard ? GlobalAssets.leaderboardButtonTouch : GlobalAssets.leaderboardButton, leaderboardArea, Color.White);
			spriteBatch.Draw(touchRate ? GlobalAssets.rateButtonTouch : GlobalAssets.rateButton, rateArea, Color.White);
			spriteBatch.Draw(nextTouch ? GlobalAssets.nextButtonTouch : GlobalAssets.nextButton, nextArea, Color.White);
			spriteBatch.End();
			renderer.RenderEffect(starBlingEffect, ref shakeTransform);
			spriteBatch.Begin();
			DrawTarget(screenTarget, TransitionColor = Color.White * TransitionAlpha);
		}
    }
}
