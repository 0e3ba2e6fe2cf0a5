/*
 * Stage selection. LevelInfo carries a stage title texture and two stage numbers.
 * LevelSelectScreen builds on the single-root-control screen and keeps an array of LevelInfo plus
 * back, leaderboard and help touch flags. LevelDescriptionPanel is a panel built from a
 * ContentManager, one LevelInfo, a spark effect and its renderer.
 */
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
		/// <summary>
		/// Public current index, set straight from the constructor's first argument.
		/// </summary>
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

		/// <summary>
		/// Null until an array is assigned.
		/// </summary>
		LevelInfo[] LevelInfos;

		public LevelSelectScreen(int iCurrent, bool transition)
		{
			this.iCurrent = iCurrent;
		}

		public override void LoadContent()
		{
		}

		public override void UnloadContent()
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

    public class LevelDescriptionPanel : PanelControl
    {
		public LevelDescriptionPanel(ContentManager content, LevelInfo info, ProjectMercury.ParticleEffect baseSpark, ProjectMercury.Renderers.SpriteBatchRenderer myRenderer)
        {
		}
    }
}
