/*
 * Runs a stage. It holds the Farseer World with its simulation matrices, the current Level, one
 * list per hazard type, several Mercury particle effects and a set of offscreen render targets. It
 * owns a PauseMenuScreen, which is a plain class with its own LoadContent, Update and Draw rather
 * than a GameScreen. The starting index comes from the constructor, and level changes go through
 * LoadNextLevel, ReloadCurrentLevel and ChangeLevel.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using nkast.Aether.Physics2D.Dynamics;
using nkast.Aether.Physics2D.Diagnostics; 
using ProjectMercury;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers; 
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.Content;
using UIKit;
using Foundation; 
#endregion

namespace OCD
{
	/// <summary>
	/// This screen implements the actual game logic.
	/// </summary>
	class GameplayScreen : GameScreen
	{
		ContentManager content;
		World world;

		/// <summary>
		/// Public projection and view matrices kept beside the World.
		/// </summary>
		public Matrix SimProjection;
		public Matrix SimView;

		/// <summary>
		/// The -1 default never survives construction, since the only constructor assigns the
		/// caller's index.
		/// </summary>
		public int levelIndex = -1;

		public Level level;

		ProjectMercury.ParticleEffect coinBlingEffect;
		ProjectMercury.ParticleEffect lightSparks;
		ProjectMercury.ParticleEffect sparkEffect;
		ProjectMercury.ParticleEffect baseSpark;
		ProjectMercury.ParticleEffect baseSparkFast;

		ProjectMercury.ParticleEffect playerEffect;
		ProjectMercury.ParticleEffect jumpEffectLeft;
		ProjectMercury.ParticleEffect jumpEffectRight;

		AlphaTestEffect alphaTest;

		RenderTarget2D metaballTarget;
		RenderTarget2D lightBuffer;
		RenderTarget2D screenTarget;
		RenderTarget2D screenBackTarget;
		RenderTarget2D finalTarget;

		RenderTarget2D gaussianTarget1;
		RenderTarget2D gaussianTarget2;

		KeyboardState keyboardState;

		private TouchCollection touchCollection;
		private TouchLocationState previousTouch;

		int totalDeaths;

		/// <summary>
		/// Fixed stage count of 80; because it is const, its value is copied into each use at
		/// compile time.
		/// </summary>
		const int numberOfLevels = 80;

		bool resumeMusic = false;

		PauseMenuScreen pauseScreen; 

		/// <summary>
		/// Each hazard kind gets its own public list, so code that scans all hazards must walk each
		/// list separately.
		/// </summary>
		public List<FallSpike> fallSpikes;
		public List<FallSpikeMed> fallSpikesMed;
		public List<FallSpikeLong> fallSpikesLong;
		public List<SpikeRoof> spikesRoof;

		public List<Enemy> enemies;
		public List<WallEnemy> wallEnemies;

		public List<RotatingBuzzsawLarge> rotatingBuzzsawsLarge;
		public List<RotatingBuzzsaw> rotatingBuzzsaws;
		public List<Buzzsaw> buzzsaws;
		public List<VerticalBuzzsaw> verticalBuzzsaws;
		public List<AdvancingBuzzsawUp> advancingBuzzsawsUp;
		public List<AdvancingBuzzsaw> advancingBuzzsaws;
		public List<AdvancingBuzzsawRight> advancingBuzzsawsRight;

		public List<ProjectMercury.ParticleEffect> bloodSplats;

		public StringBuilderMg noGarbageTime = null;

		public GameplayScreen(int levelIndex)
		{
			this.levelIndex = levelIndex;
		}

		public override void LoadContent()
		{
		}


		public void CreateParticleEffects() 
		{
		} 
		


		public override void UnloadContent()
		{
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
		}

		public override void HandleInput(InputState input)
		{
		}


		private void EnableOrDisableFlag(nkast.Aether.Physics2D.Diagnostics.DebugViewFlags flag)
		{
		}

		private void LoadNextLevel(bool isReloaded)
		{
		}

		private void ReloadCurrentLevel()
		{
		}

		private void ChangeLevel()
		{
		}

		public override void Draw(GameTime gameTime)
		{
		}
	}
}
