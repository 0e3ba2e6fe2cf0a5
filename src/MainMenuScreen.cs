/*
 * Title screen built on MenuScreen with an empty title. It draws through an offscreen target and
 * handles eight touch buttons (play, achievements, rate, credits, music, sound effects, Facebook
 * and Twitter), each with its own touch, was-touching and click-in flags. It also keeps a build
 * number string and a rotation angle that starts at zero.
 */
#region Using Statements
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
		/// Passes string.Empty, so the base MenuScreen receives no title text.
		/// </summary>
		public MainMenuScreen()
			: base(string.Empty)
		{
		}

		public override void LoadContent()
		{
		}

		public override void UnloadContent()
		{
		}
		
		/// <summary>
		/// Overrides the virtual MenuScreen.OnCancel(PlayerIndex), so any call to it on this screen
		/// runs this version.
		/// </summary>
		protected override void OnCancel(PlayerIndex playerIndex)
		{
		}

		public override void HandleInput(InputState input)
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
