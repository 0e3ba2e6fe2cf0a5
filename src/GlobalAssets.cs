/*
 * Holds the game's shared textures, fonts and effects in static fields and fills them in two
 * passes. LoadContent loads every Texture2D field not named in extraTextures, then the four fonts
 * and the three effects; LoadExtraContent loads the named ones. Both passes find textures by
 * reflection, loading "Textures/" plus the field's own name. A flag for each pass makes repeat
 * calls do nothing.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	public class GlobalAssets
	{
		#region Declarations
		/// <summary>
		/// Each Texture2D field's name is its asset name under Textures/, so renaming a field
		/// changes which file it loads, and a field with no matching asset makes loading throw.
		/// These first textures, debug and the button textures are not in extraTextures, so
		/// LoadContent loads them.
		/// </summary>
		public static Texture2D background;
		public static Texture2D testSymbol;
		public static Texture2D testBar;
		public static Texture2D standBy;
		public static Texture2D scrollingBar;
		public static Texture2D screenStatic;
		public static Texture2D tv;
		public static Texture2D BgLight;

		/// <summary>
		/// These three are not loaded from content; LoadContent creates them on the graphics
		/// device.
		/// </summary>
		public static Effect rgbSplit;
		public static Effect shockwave, gaussian;

		//sprite sheets
		public static Texture2D coinSheet;
		/// <summary>
		/// The fields from coinSheet to collectCoins are all listed in extraTextures, so they stay
		/// null until LoadExtraContent runs.
		/// </summary>
		public static Texture2D blankFrame;
		public static Texture2D stickManSpriteSheet;
		public static Texture2D stickManSpawnSheet;
		public static Texture2D stickManExitSheet;
		public static Texture2D starAward;

		public static Texture2D particle001;
		public static Texture2D particle006, particle008;

		//General Purpose
		public static Texture2D blank;
		public static Texture2D debug;

		//Buttons
		public static Texture2D leaderboardButton;
		public static Texture2D leaderboardButtonTouch;
		public static Texture2D nextButton;
		public static Texture2D nextButtonTouch;
		public static Texture2D playGameButtonTouch;
		public static Texture2D playGameButton;
		public static Texture2D backButton;
		public static Texture2D backButtonTouch;

		//Stage Textures
		public static Texture2D backgroundSheet;
		public static Texture2D enemyBackSheet;
		public static Texture2D sawSheet;
		public static Texture2D pipeSheet;
		public static Texture2D tileSheet;

		public static Texture2D particle007;
		public static Texture2D bodyParts;
		public static Texture2D retryPic;
		public static Texture2D pausePic;
		public static Texture2D pausedTextPic;
		public static Texture2D resumePic;

		public static Texture2D subjectDeceased;
		public static Texture2D pauseStaticTop;
		public static Texture2D pauseStaticBottom;
		public static Texture2D resumeTouch;
		public static Texture2D sensitivityTouch;

		public static Texture2D pauseMusicOnTouch;
		public static Texture2D pauseMusicOffTouch;
		public static Texture2D pauseSFXOnTouch;
		public static Texture2D pauseSFXOffTouch;
		public static Texture2D pauseExitTouch;

		public static Texture2D calibrateTouch;
		public static Texture2D acceptTouch;
		public static Texture2D cancelTouch;
		public static Texture2D calibratingText;
		public static Texture2D calibratingSpin;

		public static Texture2D sens1;
		public static Texture2D sens2;
		public static Texture2D sens3;
		public static Texture2D sens4;
		public static Texture2D sens5;
		public static Texture2D sensPlusTexTouch;
		public static Texture2D sensMinusTexTouch;

		public static Texture2D settingsTitle;
		public static Texture2D exitTitle;
		public static Texture2D calibrateTitle;
		public static Texture2D sensitivityTitle;

		public static Texture2D calibrateButtonTouch;
		public static Texture2D resetTouch;
		public static Texture2D pauseBox;
		public static Texture2D getReady;
		public static Texture2D one;
		public static Texture2D two;
		public static Texture2D three;

		public static Texture2D newBest;
		public static Texture2D rateButton;
		public static Texture2D rateButtonTouch;
		public static Texture2D completeTitle;
		public static Texture2D resultsBox;
		public static Texture2D enjoyingGame;
		public static Texture2D totalTime;
		public static Texture2D totalDeathsTex;

		public static Texture2D stageTitleC1;
		public static Texture2D stageTitleC2;
		public static Texture2D stageTitleC3;
		public static Texture2D stageTitleC4;

		public static Texture2D tutorial;
		public static Texture2D tip1;
		public static Texture2D tip2;
		public static Texture2D tip3;
		public static Texture2D demoBox;
		public static Texture2D tiltDevice;
		public static Texture2D device;
		public static Texture2D deviceHands;
		public static Texture2D tapToJump;
		public static Texture2D hand;
		public static Texture2D handTap;

		public static Texture2D lightSheet;
		public static Texture2D collectCoins;

		/// <summary>
		/// No field from exitButtonTouch onward is in extraTextures, so LoadContent loads all of
		/// them.
		/// </summary>
		public static Texture2D exitButtonTouch;
		public static Texture2D exitButton;
		public static Texture2D titles;
		public static Texture2D playBackground;
		public static Texture2D findUs;
		public static Texture2D buttonBackground;

		public static Texture2D playButtonShine;
		public static Texture2D playButton;
		public static Texture2D playTriangle;
		public static Texture2D creditsTexture;
		public static Texture2D rateTexture;
		public static Texture2D achievementsTexture;

		public static Texture2D musicOnTouch;
		public static Texture2D musicOffTouch;
		public static Texture2D SFXOnTouch;
		public static Texture2D SFXOffTouch;

		public static Texture2D musicOn;
		public static Texture2D musicOff;
		public static Texture2D SFXOn;
		public static Texture2D SFXOff;

		public static Texture2D facebook;
		public static Texture2D twitter;
		public static Texture2D facebookTouch;
		public static Texture2D twitterTouch;

		public static Texture2D achievementText;
		public static Texture2D rateText;
		public static Texture2D creditsText;
		public static Texture2D creditTitle;

		public static Texture2D vertiBar;
		public static Texture2D horiBar;

		public static Texture2D graham;
		public static Texture2D steve;
		public static Texture2D rich;
		public static Texture2D sifter;
		public static Texture2D darkDemon;
		public static Texture2D programming;
		public static Texture2D levelDesign;
		public static Texture2D music;
		public static Texture2D stickmanArt;
		public static Texture2D bloodHand;
		public static Texture2D thanksTo;

		public static Texture2D gamesButton;
		public static Texture2D gamesButtonTouch;
		public static Texture2D helpButton;
		public static Texture2D helpButtonTouch;

		public static Texture2D stageSelect;
		public static Texture2D stageSelectBox;
		public static Texture2D noStarsTexture;
		public static Texture2D comingSoonTex;

		public static Texture2D stageWindowTex;
		public static Texture2D menuEnemyTex;
		public static Texture2D menuSawTex;
		public static Texture2D menuLaserTex;
		public static Texture2D menuThwompTex;
		public static Texture2D menuThwompEyeTex;

		public static Texture2D stageTitle1;
		public static Texture2D stageTitle2;
		public static Texture2D stageTitle3;
		public static Texture2D stageTitle4;
		public static Texture2D stageTitle5;
		public static Texture2D stageTitle6;
		public static Texture2D stageTitle7;
		public static Texture2D stageTitle8;

		/// <summary>
		/// stageTitle1 to stageTitle8, by stage index.
		/// </summary>
		public static Texture2D[] StageTitles
		{
			// Builds a new array on each read from the fields' values at that moment: index 0 is
			// stageTitle1, and every entry is null before LoadContent.
			get { return new[] { stageTitle1, stageTitle2, stageTitle3, stageTitle4, stageTitle5, stageTitle6, stageTitle7, stageTitle8 }; }
		}

		/// <summary>
		/// Fonts are not Texture2D, so the reflection loader skips them; LoadContent loads each one
		/// by name.
		/// </summary>
		public static SpriteFont symTextFont;
		public static SpriteFont whiteRabbitSmall;
		public static SpriteFont whiteRabbit;
		public static SpriteFont alligators;

		/// <summary>
		/// Set once LoadExtraContent has finished; nothing here clears it.
		/// </summary>
		public static bool initialisedExtras;
		#endregion

		/// <summary>
		/// Every member is static, so an instance holds nothing.
		/// </summary>
		public GlobalAssets ()
		{
		}

		/// <summary>
		/// Set only at the end of LoadContent, so if a load throws, it stays false and the next
		/// call starts over, reloading what had already loaded.
		/// </summary>
		public static bool initialised = false;

		/// <summary>
		/// Loads the content.
		/// </summary>
		/// <param name="content">Content.</param>
		public static void LoadContent(ContentManager content)
		{
			// A second call returns at once, so content is loaded only once however often this is
			// called.
			if (initialised)
				return;
			// Passing false picks the textures not listed in extraTextures.
			LoadTextures(content, false);
			symTextFont = content.Load<SpriteFont>("Fonts/symTextFont");
			whiteRabbitSmall = content.Load<SpriteFont>("Fonts/whiteRabbitSmall");
			whiteRabbit = content.Load<SpriteFont>("Fonts/whiteRabbit");
			alligators = content.Load<SpriteFont>("Fonts/alligators");
			// The HLSL shaders cannot be compiled here (MonoGame's effect compiler needs Windows): pass-through SpriteEffect stands in.
			GraphicsDevice graphicsDevice = ((IGraphicsDeviceService)content.ServiceProvider.GetService(typeof(IGraphicsDeviceService))).GraphicsDevice;
			// Each of the three fields gets its own SpriteEffect, made on the device found through
			// the content manager's service provider.
			rgbSplit = new SpriteEffect(graphicsDevice);
			shockwave = new SpriteEffect(graphicsDevice);
			gaussian = new SpriteEffect(graphicsDevice);
			initialised = true;
		}

		/// <summary>
		/// Loads the extra content.
		/// </summary>
		/// <param name="content">Content.</param>
		public static void LoadExtraContent(ContentManager content)
		{
			if (initialisedExtras)
				return;
			// Passing true loads only the listed names; this pass does not depend on LoadContent
			// having run.
			LoadTextures(content, true);
			initialisedExtras = true;
		}

		/// <summary>
		/// Textures that play, pause, results and the tutorial use, loaded by LoadExtraContent.
		/// </summary>
		static readonly string[] extraTextures = {
			"coinSheet", "blankFrame", "stickManSpriteSheet", "stickManSpawnSheet", "stickManExitSheet",
			"particle001", "particle006", "particle008", "backgroundSheet", "enemyBackSheet",
			"sawSheet", "pipeSheet", "tileSheet", "particle007", "bodyParts", "retryPic", "pausePic",
			"pausedTextPic", "resumePic", "subjectDeceased", "pauseStaticTop", "pauseStaticBottom",
			"resumeTouch", "sensitivityTouch", "pauseMusicOnTouch", "pauseMusicOffTouch",
			"pauseSFXOnTouch", "pauseSFXOffTouch", "pauseExitTouch", "calibrateTouch", "acceptTouch",
			"cancelTouch", "calibratingText", "calibratingSpin", "sens1", "sens2", "sens3", "sens4",
			"sens5", "sensPlusTexTouch", "sensMinusTexTouch", "settingsTitle", "exitTitle",
			"calibrateTitle", "sensitivityTitle", "calibrateButtonTouch", "resetTouch", "pauseBox",
			"getReady", "one", "two", "three", "newBest", "rateButton", "rateButtonTouch",
			"completeTitle", "resultsBox", "enjoyingGame", "totalTime", "totalDeathsTex",
			"stageTitleC1", "stageTitleC2", "stageTitleC3", "stageTitleC4", "tutorial", "tip1", "tip2",
			"tip3", "demoBox", "tiltDevice", "device", "deviceHands", "tapToJump", "hand", "handTap",
			"lightSheet", "collectCoins"
		};

		/// <summary>
		/// Loads each texture field, named as its asset in Textures/, that is (or is not) an extra.
		/// </summary>
		static void LoadTextures(ContentManager content, bool extras)
		{
			// GetFields() with no flags returns public fields only, so the private extraTextures
			// array is not visited; SetValue with a null target works because each field is
			// static.
			foreach (FieldInfo field in typeof(GlobalAssets).GetFields())
			{
				// A field loads when its membership in extraTextures equals extras: coinSheet is
				// listed, so only the true pass loads it; background is not, so only the false
				// pass does. Fonts and effects fail the type test, and a listed name with no
				// matching field is ignored.
				if (field.FieldType == typeof(Texture2D) && (Array.IndexOf(extraTextures, field.Name) >= 0) == extras)
					field.SetValue(null, content.Load<Texture2D>("Textures/" + field.Name));
			}
		}
	}
}
