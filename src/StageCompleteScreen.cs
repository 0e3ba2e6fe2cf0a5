/*
 * Results screen for a finished stage. It keeps the stage title, the time and death strings, three
 * stars each with its own scale and particle trigger, and a new-best marker with its own scale and
 * triggers. Leaderboard, next and rate buttons each have touch-flag trios. Screen-shake offsets
 * and a star bling particle effect add to the display, and saveAndExit is a private helper.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using System.IO.IsolatedStorage;
using UIKit;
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

		System.Random random; 
		int screenShakeX;
		int screenShakeY;

		ProjectMercury.ParticleEffect starBlingEffect;

		bool isNewBest;
		bool newBestTrigger;
		bool bestSoundTrigger;

		Color TransitionColor;
		Color deathStringColor; 

		public StageCompleteScreen(int levelIndex, TimeSpan stageTime, int totalDeaths)
		{
			this.levelIndex = levelIndex;
			this.totalDeaths = totalDeaths;
			// A parameterless Random is seeded from the clock, so its sequence differs between
			// runs.
			random = new System.Random();
		}

		public override void LoadContent()
		{
		}

		void saveAndExit()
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
