/*
 * Stage selection. LevelInfo carries a stage title texture and two stage numbers.
 * LevelSelectScreen builds on the single-root-control screen and keeps an array of LevelInfo plus
 * back, leaderboard and help touch flags. LevelDescriptionPanel is a panel built from a
 * ContentManager, one LevelInfo, a spark effect and its renderer.
 */
using System;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using UIKit;
using OCD.Controls;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Renderers;
using ProjectMercury.Modifiers;

namespace OCD
{
	public class LevelInfo
    {

		public Texture2D StageTitle;
		public int stage, stageNo;

    }

    
    class LevelSelectScreen : SingleControlScreen
    {
		public int iCurrent;

		RenderTarget2D screenTarget;

		bool touchBack = false;
		bool wasTouchingBack = false;
		bool clickInBack = false;

		bool touchLeaderboard = false;
		bool wasTouchingLeaderboard = false;
		bool clickInLeaderboard = false;

		bool helpTouch = false;
		bool wasTouchingHelp = false;
		bool clickInHelp = false;

		private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		public Color TransitionColor;

		ProjectMercury.ParticleEffect baseSpark;

		LevelInfo[] LevelInfos;

		static readonly Rectangle backArea = new Rectangle(40, 648, 160, 80),
			leaderboardArea = new Rectangle(432, 648, 160, 80), helpArea = new Rectangle(824, 648, 160, 80);

		/// <summary>
		/// Opens on stage iCurrent's page; transition says whether the screen fades on.
		/// </summary>
		public LevelSelectScreen(int iCurrent, bool transition)
		{
			this.iCurrent = iCurrent;
			TransitionOnTime = TimeSpan.FromSeconds(transition ? 0.5 : 0);
			TransitionOffTime = TimeSpan.FromSeconds(0.5);
		}

		/// <summary>
		/// The first stage is open from the start, each other one once the stage before has a time.
		/// </summary>
		public static bool IsOpen(int stage)
		{
			return stage == 0 || SaveComponent.stageTimes[stage - 1] > 0;
		}

		public override void LoadContent()
		{
			Texture2D[] titles = GlobalAssets.StageTitles;
			PageFlipControl pages = new PageFlipControl(iCurrent) { Position = new Vector2(212, 184), Size = new Vector2(600, 400) };
			LevelInfos = new LevelInfo[titles.Length];
			for (int i = 0; i < titles.Length; i++)
			{
				LevelInfos[i] = new LevelInfo { StageTitle = titles[i], stage = i, stageNo = i + 1 };
				pages.AddChild(new LevelDescriptionPanel(ScreenManager.Game.Content, LevelInfos[i], baseSpark, null));
			}
			RootControl = pages;
			base.LoadContent();
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
		}

		public override void UnloadContent()
		{
			base.UnloadContent();
			screenTarget.Dispose();
		}

		/// <summary>
		/// The buttons, then the pages: a tap on an open stage's page starts its first level.
		/// </summary>
		public override void HandleInput(InputState input)
		{
			if (input.UpdateButton(backArea, ref touchBack, ref wasTouchingBack, ref clickInBack) | input.IsBackPressed)
				LoadingScreen.Load(ScreenManager, false, null, new MainMenuScreen());
			if (input.UpdateButton(leaderboardArea, ref touchLeaderboard, ref wasTouchingLeaderboard, ref clickInLeaderboard))
			{
				if (Reachability.InternetConnectionStatus() == NetworkStatus.NotReachable)
					SaveComponent.NoLeaderboardPopUp();
				else // stands in for the leaderboard view
					Console.WriteLine("[leaderboard] " + string.Join(", ", SaveComponent.stageTimes));
			}
			if (input.UpdateButton(helpArea, ref helpTouch, ref wasTouchingHelp, ref clickInHelp))
				LoadingScreen.Load(ScreenManager, false, null, new ControlsScreen(0, true));

			base.HandleInput(input);
			PageFlipTracker tracker = PageFlipControl.tracker;
			if (tracker.Tapped && IsOpen(tracker.CurrentPage))
				LoadingScreen.Load(ScreenManager, false, null, new GetReadyScreen(tracker.CurrentPage * 10));
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
		}

		public override void Draw(GameTime gameTime)
		{
			base.Draw(gameTime);
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(GlobalAssets.stageSelect, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.stageSelectBox, RootControl.Position, Color.White);
			spriteBatch.Draw(stageSelectTarget, RootControl.Position, Color.White);
			spriteBatch.Draw(touchBack ? GlobalAssets.backButtonTouch : GlobalAssets.backButton, backArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(touchLeaderboard ? GlobalAssets.leaderboardButtonTouch : GlobalAssets.leaderboardButton,
				leaderboardArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(helpTouch ? GlobalAssets.helpButtonTouch : GlobalAssets.helpButton, helpArea.Location.ToVector2(), Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}
    }

    /// <summary>
    /// One stage's page: its title and number, then its best time and stars, or coming soon while
    /// the stage is not open.
    /// </summary>
    public class LevelDescriptionPanel : PanelControl
    {
		public LevelDescriptionPanel(ContentManager content, LevelInfo info, ProjectMercury.ParticleEffect baseSpark, ProjectMercury.Renderers.SpriteBatchRenderer myRenderer)
        {
			ImageControl title = new ImageControl(info.StageTitle, Vector2.Zero);
			title.AddChild(new TextControl("Stage " + info.stageNo, GlobalAssets.alligators, Color.White, new Vector2(20, 15)));
			AddChild(title);
			if (!LevelSelectScreen.IsOpen(info.stage))
				AddChild(new ImageControl(GlobalAssets.comingSoonTex, Vector2.Zero));
			else
			{
				float time = SaveComponent.stageTimes[info.stage];
				AddChild(new TextControl("Best time " + (time > 0 ? TimeSpan.FromSeconds(time).ToString(@"m\:ss\.ff") : "--:--.--"),
					GlobalAssets.whiteRabbit));
				PanelControl stars = new PanelControl();
				for (int i = 0; i < SaveComponent.stageStars[info.stage]; i++)
					stars.AddChild(new ImageControl(GlobalAssets.starAward, Vector2.Zero));
				if (stars.ChildCount == 0)
					stars.AddChild(new ImageControl(GlobalAssets.noStarsTexture, Vector2.Zero));
				stars.LayoutRow(0, 0, 10);
				AddChild(stars);
			}
			LayoutColumn(100, 10, 20);
			Size = new Vector2(600, 400);
		}
    }
}
