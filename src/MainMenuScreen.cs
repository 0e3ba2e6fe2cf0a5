/*
 * Title screen built on MenuScreen with an empty title. It draws through an offscreen target and
 * handles eight touch buttons (play, achievements, rate, credits, music, sound effects, Facebook
 * and Twitter), each with its own touch, was-touching and click-in flags. It also keeps a build
 * number string and a rotation angle that starts at zero.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ProjectMercury;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;
using UIKit; 
using Foundation;
#endregion

namespace OCD
{
	/// <summary>
	/// The main menu screen is the first thing displayed when the game starts up.
	/// </summary>
	class MainMenuScreen : MenuScreen
	{
		float rotation = 0;

		bool touchPlay = false;

		bool touchAchievements = false;
		bool touchRate = false;
		bool touchCredits = false;
		bool touchMusic = false;
		bool touchSfx = false;
		bool touchFacebook = false;
		bool touchTwitter = false;

		private TouchCollection touchCollection;
        private TouchLocationState previousTouch;

		RenderTarget2D screenTarget;
		string buildNumber;

		bool wasTouchingPlay = false;
		bool clickInPlay = false;

		bool wasTouchingAchievements = false;
		bool clickInAchievements = false;

		bool wasTouchingCredits = false;
		bool clickInCredits = false;

		bool wasTouchingRate = false;
		bool clickInRate = false;

		bool wasTouchingMusic = false;
		bool clickInMusic = false;

		bool wasTouchingSfx = false;
		bool clickInSfx = false;

		bool wasTouchingFacebook = false;
		bool clickInFacebook = false;

		bool wasTouchingTwitter = false;
		bool clickInTwitter = false;

		Color TransitionColor;

		/// <summary>
		/// Button areas, in the order of the menu entries.
		/// </summary>
		static readonly Rectangle playArea = new Rectangle(412, 230, 200, 200),
			achievementsArea = new Rectangle(112, 500, 200, 110), rateArea = new Rectangle(712, 500, 200, 110),
			creditsArea = new Rectangle(412, 500, 200, 110), musicArea = new Rectangle(40, 40, 64, 64),
			sfxArea = new Rectangle(120, 40, 64, 64), facebookArea = new Rectangle(824, 694, 64, 64),
			twitterArea = new Rectangle(904, 694, 64, 64);

		public MainMenuScreen()
			: base(string.Empty)
		{
			foreach (string name in new[] { "Play", "Achievements", "Rate", "Credits", "Music", "SFX", "Facebook", "Twitter" })
				menuEntries.Add(new MenuEntry(name));
			menuEntries[0].Selected += (s, e) => LoadingScreen.Load(ScreenManager, false, null, new LevelSelectScreen(0, true));
			// Stands in for the achievements view.
			menuEntries[1].Selected += (s, e) => Console.WriteLine("[achievements] stages earned: " + string.Join(", ", SaveComponent.achievements));
			menuEntries[2].Selected += (s, e) => UIApplication.SharedApplication.OpenUrl(new NSUrl("https://apps.apple.com/app/id000000000"));
			menuEntries[3].Selected += (s, e) => LoadingScreen.Load(ScreenManager, false, null, new CreditsScreen());
			menuEntries[4].Selected += (s, e) =>
			{
				SaveComponent.music = !SaveComponent.music;
				SaveComponent.SaveSoundOptions();
				AudioManager.PauseResumeMenuSong(SaveComponent.music);
			};
			menuEntries[5].Selected += (s, e) =>
			{
				SaveComponent.sfx = !SaveComponent.sfx;
				SaveComponent.SaveSoundOptions();
			};
			menuEntries[6].Selected += (s, e) => UIApplication.SharedApplication.OpenUrl(new NSUrl("https://www.facebook.com/"));
			menuEntries[7].Selected += (s, e) => UIApplication.SharedApplication.OpenUrl(new NSUrl("https://twitter.com/"));
			buildNumber = "Build " + typeof(MainMenuScreen).Assembly.GetName().Version;
		}

		public override void LoadContent()
		{
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
		}

		public override void UnloadContent()
		{
			screenTarget.Dispose();
		}
		
		protected override void OnCancel(PlayerIndex playerIndex)
		{
			ScreenManager.Game.Exit();
		}

		public override void HandleInput(InputState input)
		{
			if (input.IsBackPressed)
			{
				OnCancel(PlayerIndex.One);
				return;
			}
			bool[] released = {
				input.UpdateButton(playArea, ref touchPlay, ref wasTouchingPlay, ref clickInPlay),
				input.UpdateButton(achievementsArea, ref touchAchievements, ref wasTouchingAchievements, ref clickInAchievements),
				input.UpdateButton(rateArea, ref touchRate, ref wasTouchingRate, ref clickInRate),
				input.UpdateButton(creditsArea, ref touchCredits, ref wasTouchingCredits, ref clickInCredits),
				input.UpdateButton(musicArea, ref touchMusic, ref wasTouchingMusic, ref clickInMusic),
				input.UpdateButton(sfxArea, ref touchSfx, ref wasTouchingSfx, ref clickInSfx),
				input.UpdateButton(facebookArea, ref touchFacebook, ref wasTouchingFacebook, ref clickInFacebook),
				input.UpdateButton(twitterArea, ref touchTwitter, ref wasTouchingTwitter, ref clickInTwitter) };
			for (int i = 0; i < released.Length; i++)
				if (released[i])
					OnSelectEntry(i, PlayerIndex.One);
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			rotation += (float)gameTime.ElapsedGameTime.TotalSeconds;
		}

		public override void Draw(GameTime gameTime)
		{
			TransitionColor = Color.White * TransitionAlpha;
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(GlobalAssets.background, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.titles, new Vector2(312, 40), Color.White);
			Vector2 sawOrigin = new Vector2(GlobalAssets.menuSawTex.Width, GlobalAssets.menuSawTex.Height) / 2;
			spriteBatch.Draw(GlobalAssets.menuSawTex, new Vector2(180, 330), null, Color.White, rotation, sawOrigin, 1, SpriteEffects.None, 0);
			spriteBatch.Draw(GlobalAssets.menuSawTex, new Vector2(844, 330), null, Color.White, -rotation, sawOrigin, 1, SpriteEffects.None, 0);
			spriteBatch.Draw(touchPlay ? GlobalAssets.playButtonShine : GlobalAssets.playButton, playArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(GlobalAssets.playTriangle, new Vector2(462, 280), Color.White);
			DrawIcon(spriteBatch, GlobalAssets.achievementsTexture, GlobalAssets.achievementText, achievementsArea, touchAchievements);
			DrawIcon(spriteBatch, GlobalAssets.rateTexture, GlobalAssets.rateText, rateArea, touchRate);
			DrawIcon(spriteBatch, GlobalAssets.creditsTexture, GlobalAssets.creditsText, creditsArea, touchCredits);
			spriteBatch.Draw(SaveComponent.music ? (touchMusic ? GlobalAssets.musicOnTouch : GlobalAssets.musicOn)
				: (touchMusic ? GlobalAssets.musicOffTouch : GlobalAssets.musicOff), musicArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(SaveComponent.sfx ? (touchSfx ? GlobalAssets.SFXOnTouch : GlobalAssets.SFXOn)
				: (touchSfx ? GlobalAssets.SFXOffTouch : GlobalAssets.SFXOff), sfxArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(GlobalAssets.findUs, new Vector2(784, 630), Color.White);
			spriteBatch.Draw(touchFacebook ? GlobalAssets.facebookTouch : GlobalAssets.facebook, facebookArea.Location.ToVector2(), Color.White);
			spriteBatch.Draw(touchTwitter ? GlobalAssets.twitterTouch : GlobalAssets.twitter, twitterArea.Location.ToVector2(), Color.White);
			spriteBatch.DrawString(GlobalAssets.whiteRabbitSmall, buildNumber, new Vector2(20, 740), Color.White);
			DrawTarget(screenTarget, TransitionColor);
		}

		/// <summary>
		/// An icon over its caption, greyed while touched (these have no Touch textures).
		/// </summary>
		static void DrawIcon(SpriteBatch spriteBatch, Texture2D icon, Texture2D text, Rectangle area, bool touch)
		{
			Color color = touch ? Color.Gray : Color.White;
			spriteBatch.Draw(icon, new Vector2(area.X + 68, area.Y), color);
			spriteBatch.Draw(text, new Vector2(area.X, area.Y + 70), color);
		}
	}
}
