/*
 * Runs a stage. It holds the Farseer World with its simulation matrices, the current Level, one
 * list per hazard type, several Mercury particle effects and a set of offscreen render targets. It
 * owns a PauseMenuScreen, which is a plain class with its own LoadContent, Update and Draw rather
 * than a GameScreen. The starting index comes from the constructor, and level changes go through
 * LoadNextLevel, ReloadCurrentLevel and ChangeLevel.
 */
#region Using Statements
using System;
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

		const int numberOfLevels = 80;

		bool resumeMusic = false;

		PauseMenuScreen pauseScreen; 

		public PauseMenuScreen PauseScreen { get { return pauseScreen; } }

		bool isPaused;
		bool touchPause, wasTouchingPause, clickInPause;
		static readonly Rectangle pauseButton = new Rectangle(940, 20, 64, 64);

		TimeSpan stageTime;
		float deadTime;

		public DebugView debugView;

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
			TransitionOnTime = TimeSpan.FromSeconds(0.5);
		}

		public override void LoadContent()
		{
			GlobalAssets.LoadExtraContent(ScreenManager.Game.Content);
			content = new ContentManager(ScreenManager.Game.Services, "Content");
			world = new World(Vector2.Zero);
			SimProjection = Matrix.CreateOrthographicOffCenter(0, Game1.ScreenWidth, Game1.ScreenHeight, 0, 0, 1);
			SimView = Matrix.Identity;
			debugView = new DebugView(world);
			debugView.Flags = 0;
			debugView.LoadContent(ScreenManager.GraphicsDevice, content);
			screenTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, Game1.ScreenWidth, Game1.ScreenHeight);
			pauseScreen = new PauseMenuScreen();
			pauseScreen.LoadContent();
			noGarbageTime = new StringBuilderMg(8);
			CreateParticleEffects();
			LoadNextLevel(true);
		}


		public void CreateParticleEffects() 
		{
			coinBlingEffect = Effect(Color.Gold, 24, 0.6f, 200, Vector2.Zero);
			lightSparks = Effect(Color.LightYellow, 16, 0.5f, 350, new Vector2(0, 900));
			sparkEffect = Effect(Color.Orange, 1, 0.3f, 240, new Vector2(0, 600));
			baseSpark = Effect(Color.Red, 1, 0.3f, 40, Vector2.Zero);
			baseSparkFast = Effect(Color.OrangeRed, 2, 0.3f, 140, Vector2.Zero);
			playerEffect = Effect(Color.White, 1, 0.4f, 60, new Vector2(0, -100));
			// Dust thrown back from a jump: to the right when running left.
			jumpEffectLeft = Effect(Color.LightGray, 12, 0.5f, 90, new Vector2(300, 0));
			jumpEffectRight = Effect(Color.LightGray, 12, 0.5f, 90, new Vector2(-300, 0));
			bloodSplats = new List<ParticleEffect>();
			for (int i = 0; i < 3; i++)
				bloodSplats.Add(Effect(Color.DarkRed, 60, 1.5f, 500, new Vector2(0, 1200)));
			effects = new List<ParticleEffect>(bloodSplats) { coinBlingEffect, lightSparks, sparkEffect, baseSpark, baseSparkFast, playerEffect,
				jumpEffectLeft, jumpEffectRight };
			particleRenderer = new SpriteBatchRenderer { GraphicsDeviceService = ScreenManager.Game.Services.GetService<IGraphicsDeviceService>() };
			particleRenderer.LoadContent(content);
		} 
		


		public override void UnloadContent()
		{
			level.Dispose();
			debugView.Dispose();
			screenTarget.Dispose();
			content.Unload();
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			if (IsExiting)
				return;
			if (isPaused)
			{
				pauseScreen.Update(gameTime, Accelerometer.GetState());
				return;
			}
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			world.Step(elapsed);
			level.Update(gameTime, Accelerometer.GetState());
			UpdateHazards(gameTime);

			stageTime += gameTime.ElapsedGameTime;
			noGarbageTime.Length = 0;
			noGarbageTime.Append((int)stageTime.TotalMinutes);
			noGarbageTime.Append(stageTime.Seconds < 10 ? ":0" : ":");
			noGarbageTime.Append(stageTime.Seconds);

			if (!level.Player.IsAlive && (deadTime += elapsed) >= 1)
				ReloadCurrentLevel();
			else if (level.ReachedExit)
				ChangeLevel();
		}

		public override void HandleInput(InputState input)
		{
			bool toggle = isPaused ? pauseScreen.HandleInput(input) : input.UpdateButton(pauseButton, ref touchPause, ref wasTouchingPause, ref clickInPause) || input.IsBackPressed;
			if (toggle && pauseScreen.exitBoxActive)
			{
				AudioManager.StopSounds();
				LoadingScreen.Load(ScreenManager, false, null, new LevelSelectScreen(levelIndex / 10, true));
			}
			else if (toggle)
			{
				isPaused = !isPaused;
				AudioManager.PauseResumeSounds(!isPaused);
			}
			if (toggle || isPaused)
				return;
			foreach (TouchLocation touch in input.TouchState)
				if (touch.State == TouchLocationState.Pressed && !pauseButton.Contains(touch.Position))
					level.Player.Jump();
			DebugViewFlags[] flags = { DebugViewFlags.Shape, DebugViewFlags.AABB, DebugViewFlags.CenterOfMass, DebugViewFlags.ContactPoints, DebugViewFlags.DebugPanel };
			for (int i = 0; i < flags.Length; i++)
				if (input.IsNewKeyPress(Keys.F1 + i))
					EnableOrDisableFlag(flags[i]);
		}

		private void EnableOrDisableFlag(DebugViewFlags flag)
		{
			if ((debugView.Flags & flag) == flag)
				debugView.RemoveFlags(flag);
			else
				debugView.AppendFlags(flag);
		}

		private void LoadNextLevel(bool isReloaded)
		{
			if (!isReloaded)
				levelIndex++;
			if (level != null)
				level.Dispose();
			CreateHazardLists();
			level = new Level(this, world, levelIndex);
			deadTime = 0;
		}

		private void ReloadCurrentLevel()
		{
			totalDeaths++;
			LoadNextLevel(true);
		}

		private void ChangeLevel()
		{
			if (levelIndex % 10 == 9)
				LoadingScreen.Load(ScreenManager, false, null, new StageCompleteScreen(levelIndex, stageTime, totalDeaths));
			else
				LoadNextLevel(false);
		}

		public override void Draw(GameTime gameTime)
		{
			SpriteBatch spriteBatch = BeginTarget(screenTarget);
			spriteBatch.Draw(GlobalAssets.playBackground, Vector2.Zero, Color.White);
			level.Draw(gameTime, spriteBatch);
			foreach (IHazard hazard in hazards)
				hazard.Draw(gameTime, spriteBatch);
			foreach (RaycastLaser laser in lasers)
				laser.Draw(gameTime, spriteBatch);
			spriteBatch.End();
			foreach (ParticleEffect effect in effects)
				particleRenderer.RenderEffect(effect);
			debugView.RenderDebugData(ref SimProjection, ref SimView);

			spriteBatch.Begin();
			spriteBatch.DrawString(GlobalAssets.whiteRabbit, noGarbageTime.StringBuilder, new Vector2(20, 12), Color.White);
			spriteBatch.DrawString(GlobalAssets.whiteRabbit, "DEATHS " + totalDeaths, new Vector2(20, 48), Color.White);
			spriteBatch.Draw(GlobalAssets.pausePic, pauseButton, touchPause ? Color.Gray : Color.White);
			if (!level.Player.IsAlive)
				spriteBatch.Draw(GlobalAssets.subjectDeceased, new Vector2(312, 344), Color.White);
			if (isPaused)
				pauseScreen.Draw(gameTime, spriteBatch);
			DrawTarget(screenTarget, Color.White * TransitionAlpha);
		}

		#region Hazards and particles

		/// <summary>
		/// The level's lasers, and all its IHazards: those of the lists above and bounce blocks.
		/// </summary>
		public List<RaycastLaser> lasers;
		public List<IHazard> hazards;
		List<ParticleEffect> effects;
		SpriteBatchRenderer particleRenderer;

		void CreateHazardLists()
		{
			fallSpikes = new List<FallSpike>();
			fallSpikesMed = new List<FallSpikeMed>();
			fallSpikesLong = new List<FallSpikeLong>();
			spikesRoof = new List<SpikeRoof>();
			enemies = new List<Enemy>();
			wallEnemies = new List<WallEnemy>();
			rotatingBuzzsawsLarge = new List<RotatingBuzzsawLarge>();
			rotatingBuzzsaws = new List<RotatingBuzzsaw>();
			buzzsaws = new List<Buzzsaw>();
			verticalBuzzsaws = new List<VerticalBuzzsaw>();
			advancingBuzzsawsUp = new List<AdvancingBuzzsawUp>();
			advancingBuzzsaws = new List<AdvancingBuzzsaw>();
			advancingBuzzsawsRight = new List<AdvancingBuzzsawRight>();
			lasers = new List<RaycastLaser>();
			hazards = new List<IHazard>();
		}

		void UpdateHazards(GameTime gameTime)
		{
			foreach (IHazard hazard in hazards)
				hazard.Update(gameTime);
			foreach (RaycastLaser laser in lasers)
			{
				laser.Update(gameTime);
				laser.UpdateParticles(baseSpark, baseSparkFast, sparkEffect);
			}
			Player player = level.Player;
			if (player.IsOnGround && Math.Abs(player.Velocity.X) > 200)
				playerEffect.Trigger(player.Position);
			if (!player.IsAlive && deadTime == 0)
			{
				Vector2 centre = player.BoundingRectangle.Center.ToVector2();
				bloodSplats[totalDeaths % bloodSplats.Count].Trigger(centre);
				lightSparks.Trigger(centre);
			}
			foreach (ParticleEffect effect in effects)
				effect.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
		}

		public void CoinCollected(Vector2 position)
		{
			coinBlingEffect.Trigger(position);
		}

		public void Jumped(Vector2 feet, bool left)
		{
			(left ? jumpEffectLeft : jumpEffectRight).Trigger(feet);
		}

		/// <summary>
		/// A burst of fading particles pulled by gravity, in pixels a second squared.
		/// </summary>
		public static ParticleEffect Effect(Color colour, int quantity, float term, float speed, Vector2 gravity)
		{
			PointEmitter emitter = new PointEmitter { ParticleTexture = GlobalAssets.particle001, ReleaseColour = colour.ToVector3(), ReleaseQuantity = quantity,
				Term = term, ReleaseSpeedMax = speed, ReleaseScaleMin = 0.3f, ReleaseScaleMax = 0.8f };
			emitter.Modifiers.Add(new OpacityModifier());
			emitter.Modifiers.Add(new LinearGravityModifier { Gravity = gravity });
			return new ParticleEffect { emitter };
		}

		#endregion
	}
}
