/*
 * Defines the level's deadly objects, each updated and drawn through IHazard; most derive from
 * Hazard, which kills the player when its rectangle touches the player's bounding rectangle. Level
 * hands each cell whose character is in Characters to Place, which builds the matching hazard,
 * adds it to its kind's list on GameplayScreen and to the shared hazards list, and returns the
 * tile for that cell. Blocked and Kill are shared helpers: Blocked asks the tile grid whether a
 * pixel is solid, and Kill fires a death only while the player can die. Saws use circles instead,
 * through Buzzsaw's static Spin and DrawSaw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	interface IHazard
	{
		void Update(GameTime gameTime);
		void Draw(GameTime gameTime, SpriteBatch spriteBatch);
	}

	/// <summary>
	/// Kills the player touching Bounds (Position is its top left; a saw's centre).
	/// </summary>
	abstract class Hazard : IHazard
	{
		protected Level level;
		public Vector2 Position;
		protected Point size;
		protected Texture2D texture;

		protected Hazard(Level level, Vector2 position, int width, int height, Texture2D texture)
		{
			this.level = level;
			Position = position;
			size = new Point(width, height);
			this.texture = texture;
		}

		/// <summary>
		/// ToPoint truncates, so a falling spike's fractional Y is dropped from its hit box.
		/// </summary>
		public Rectangle Bounds { get { return new Rectangle(Position.ToPoint(), size); } }

		public virtual void Update(GameTime gameTime)
		{
			Kill(level, Bounds.Intersects(level.Player.BoundingRectangle));
		}

		public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(texture, Bounds, Color.White);
		}

		/// <summary>
		/// A point above the level counts as solid; through GetCollision, points beside the grid
		/// are solid and points below it passable. Floor maps a negative X to column -1 rather than
		/// 0. Any tile that is not Passable blocks, platforms and ramps included.
		/// </summary>
		public static bool Blocked(Level level, Vector2 point)
		{
			return point.Y < 0 || level.GetCollision((int)Math.Floor(point.X / Tile.Width), (int)point.Y / Tile.Height) != TileCollision.Passable;
		}

		public static bool Kill(Level level, bool touching)
		{
			// A dead or exiting player cannot be killed again, so OnKilled, which bumps and saves
			// the subject number, runs once per death.
			if (!touching || !level.Player.IsAlive || level.Player.IsExiting)
				return false;
			level.Player.OnKilled();
			return true;
		}

		/// <summary>
		/// Level sends a cell here only if its character is listed; those without their own case
		/// below, 'a' to 'j', reach the laser default.
		/// </summary>
		public const string Characters = "FMGSEWwZoOVADUBabcdefghij";

		public static Tile Place(Level level, char c, Rectangle cell)
		{
			GameplayScreen s = level.Screen;
			// Spikes and enemies are placed by the cell's top-left corner; saws, lasers and the
			// bounce block by its centre.
			Vector2 corner = cell.Location.ToVector2(), centre = cell.Center.ToVector2();
			switch (c)
			{
				case 'F': Add(s, s.fallSpikes, new FallSpike(level, corner, 1)); break;
				case 'M': Add(s, s.fallSpikesMed, new FallSpikeMed(level, corner)); break;
				case 'G': Add(s, s.fallSpikesLong, new FallSpikeLong(level, corner)); break;
				case 'S': Add(s, s.spikesRoof, new SpikeRoof(level, corner)); break;
				case 'E': Add(s, s.enemies, new Enemy(level, corner)); break;
				case 'Z': Add(s, s.buzzsaws, new Buzzsaw(level, centre, 48)); break;
				case 'o': Add(s, s.rotatingBuzzsaws, new RotatingBuzzsaw(level, centre, 128, 32)); break;
				case 'O': Add(s, s.rotatingBuzzsawsLarge, new RotatingBuzzsawLarge(level, centre)); break;
				case 'V': Add(s, s.verticalBuzzsaws, new VerticalBuzzsaw(level, centre)); break;
				case 'A': Add(s, s.advancingBuzzsaws, new AdvancingBuzzsaw(level, centre, 0)); break;
				case 'D': Add(s, s.advancingBuzzsawsRight, new AdvancingBuzzsawRight(level, centre, 0)); break;
				case 'U': Add(s, s.advancingBuzzsawsUp, new AdvancingBuzzsawUp(level, centre, 0)); break;
				case 'B':
					BounceBlock block = new BounceBlock(level, centre, 0, level.World);
					block.LoadContent();
					s.hazards.Add(block);
					// The bounce block is the one case that makes its cell solid; the tile has an
					// empty source, so Level draws nothing for it.
					return new Tile(TileCollision.Impassable, Rectangle.Empty) { Body = block.Body };
				case 'W': case 'w':
					Add(s, s.wallEnemies, new WallEnemy(level, corner, c == 'W' ? FaceDirection.Right : FaceDirection.Left));
					break;
				default:
					// (c - 'a') % 5 is the laser type, so 'a' and 'f' both give 0 and 'e' and 'j'
					// both give 4; c > 'e' is true for 'f' to 'j'.
					RaycastLaser laser = new RaycastLaser(level, centre, level.World, (c - 'a') % 5, c > 'e');
					laser.LoadContent();
					s.lasers.Add(laser);
					break;
			}
			return new Tile();
		}

		static void Add<T>(GameplayScreen screen, List<T> list, T hazard) where T : IHazard
		{
			list.Add(hazard);
			screen.hazards.Add(hazard);
		}
	}

	class FallSpike : Hazard
	{
		float speed;
		bool falling, landed;

		/// <summary>
		/// tiles, 1 to 3, sets the width and later picks the landing sound.
		/// </summary>
		public FallSpike(Level level, Vector2 position, int tiles) : base(level, position, tiles * Tile.Width, Tile.Height, GlobalAssets.menuThwompTex) { }

		public override void Update(GameTime gameTime)
		{
			Rectangle player = level.Player.BoundingRectangle, bounds = Bounds;
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			if (!falling)
				falling = level.Player.IsAlive && player.Right > bounds.Left && player.Left < bounds.Right && player.Top >= bounds.Bottom;
			else if (!landed && (Blocked(level, new Vector2(bounds.Left, bounds.Bottom)) || Blocked(level, new Vector2(bounds.Right - 1, bounds.Bottom))))
			{
				landed = true;
				// Rests the spike on top of the row it hit: a bottom of 300 gives 300 / 64 * 64 =
				// 256, so Position.Y = 256 - 64 = 192.
				Position.Y = bounds.Bottom / Tile.Height * Tile.Height - size.Y;
				// size.X / Tile.Width - 1 is 0, 1 or 2 for spikes 1, 2 or 3 tiles wide, choosing
				// the small, medium or large thwomp.
				new Action[] { AudioManager.ThwompSound, AudioManager.ThwompMedSound, AudioManager.ThwompLargeSound }[size.X / Tile.Width - 1]();
			}
			else if (!landed)
				Position.Y += (speed += 2400 * elapsed) * elapsed;
			// Runs in every state, so a spike kills before, during and after its fall.
			base.Update(gameTime);
		}
	}

	class FallSpikeMed : FallSpike
	{
		public FallSpikeMed(Level level, Vector2 position) : base(level, position, 2) { }
	}

	class FallSpikeLong : FallSpike
	{
		public FallSpikeLong(Level level, Vector2 position) : base(level, position, 3) { }
	}

	class SpikeRoof : Hazard
	{
		/// <summary>
		/// Only 24 pixels tall, hanging from the cell's top.
		/// </summary>
		public SpikeRoof(Level level, Vector2 position) : base(level, position, Tile.Width, 24, GlobalAssets.blank) { }
	}

	class Enemy : Hazard
	{
		int direction = -1;

		public Enemy(Level level, Vector2 position) : base(level, position, Tile.Width, Tile.Height, GlobalAssets.menuEnemyTex) { }

		public override void Update(GameTime gameTime)
		{
			float step = direction * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds;
			// The pixel just past the leading edge at foot height after this frame's step; ahead +
			// UnitY is the pixel under it.
			Vector2 ahead = new Vector2((direction < 0 ? Bounds.Left : Bounds.Right - 1) + step, Bounds.Bottom - 1);
			// Turns at a wall or where nothing solid lies under the next step, so the enemy stays
			// on its platform; it does not move on the turning frame.
			if (Blocked(level, ahead) || !Blocked(level, ahead + Vector2.UnitY))
				direction = -direction;
			else
				Position.X += step;
			base.Update(gameTime);
		}
	}

	class WallEnemy : Hazard
	{
		FaceDirection direction;
		List<Bullet> bullets = new List<Bullet>();
		float fireTime;

		public WallEnemy(Level level, Vector2 position, FaceDirection direction) : base(level, position, Tile.Width, Tile.Height, GlobalAssets.menuEnemyTex)
		{
			this.direction = direction;
		}

		public override void Update(GameTime gameTime)
		{
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			// Fires every 1.5 s from the enemy's centre; time past 1.5 is dropped by the reset.
			if ((fireTime += elapsed) >= 1.5f)
			{
				fireTime = 0;
				bullets.Add(new Bullet(GlobalAssets.particle007) { position = Bounds.Center.ToVector2(), rotation = direction < 0 ? MathHelper.Pi : 0 });
			}
			foreach (Bullet bullet in bullets)
			{
				bullet.position.X += (int)direction * 300 * elapsed;
				// A bullet dies in any non-passable tile or when its hit kills; since Kill returns
				// false for a dead or exiting player, it flies on through them.
				bullet.alive = !Blocked(level, bullet.position) && !Kill(level, level.Player.BoundingRectangle.Contains(bullet.position));
			}
			// Removed after the loop, since the list cannot change inside foreach.
			bullets.RemoveAll(bullet => !bullet.alive);
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			base.Draw(gameTime, spriteBatch);
			foreach (Bullet bullet in bullets)
				spriteBatch.Draw(bullet.sprite, bullet.position, null, Color.Yellow, bullet.rotation, new Vector2(8), 1, SpriteEffects.None, 0);
		}
	}

	/// <summary>
	/// Spins in place; its statics serve every saw.
	/// </summary>
	class Buzzsaw : Hazard
	{
		public float RotationAngle;
		public int bloodLevel;
		protected float radius;

		/// <summary>
		/// Zero size and no texture leave Hazard's Bounds and Draw unused; Update and Draw below
		/// use a circle of radius and the saw sheet instead, without calling the base.
		/// </summary>
		public Buzzsaw(Level level, Vector2 centre, float radius) : base(level, centre, 0, 0, null)
		{
			this.radius = radius;
		}

		public override void Update(GameTime gameTime)
		{
			Spin(level, Position, radius, ref RotationAngle, ref bloodLevel, gameTime);
		}

		public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			DrawSaw(spriteBatch, Position, radius, RotationAngle, bloodLevel);
		}

		public static void Spin(Level level, Vector2 centre, float radius, ref float rotation, ref int bloodLevel, GameTime gameTime)
		{
			rotation += 12 * (float)gameTime.ElapsedGameTime.TotalSeconds;
			// Each kill raises the blood level; DrawSaw caps the frame at 3, so later kills look
			// like the third.
			if (Kill(level, new Circle(centre, radius).Intersects(level.Player.BoundingRectangle)))
				bloodLevel++;
		}

		public static void DrawSaw(SpriteBatch spriteBatch, Vector2 centre, float radius, float rotation, int bloodLevel)
		{
			// Picks one of four 128-pixel frames, turns it about its centre and scales by radius /
			// 64: radius 48 draws at 0.75, 96 pixels across.
			spriteBatch.Draw(GlobalAssets.sawSheet, centre, new Rectangle(Math.Min(bloodLevel, 3) * 128, 0, 128, 128), Color.White, rotation, new Vector2(64), radius / 64, SpriteEffects.None, 0);
		}

		public static Vector2 Advance(Level level, Vector2 centre, Vector2 velocity, ref bool stop, GameTime gameTime)
		{
			// Looks 64 pixels ahead along the velocity whatever the radius; once set, stop stays
			// true and the saw never moves again.
			stop = stop || Blocked(level, centre + Vector2.Normalize(velocity) * 64);
			return stop ? centre : centre + velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
		}
	}

	class RotatingBuzzsaw : Buzzsaw
	{
		Vector2 pivot;
		float arm, angle;

		public RotatingBuzzsaw(Level level, Vector2 pivot, float arm, float radius) : base(level, pivot, radius)
		{
			this.pivot = pivot;
			this.arm = arm;
		}

		public override void Update(GameTime gameTime)
		{
			// 1.5 radians a second, about 4.2 s a turn at distance arm from the pivot.
			angle += 1.5f * (float)gameTime.ElapsedGameTime.TotalSeconds;
			Position = pivot + new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle)) * arm;
			base.Update(gameTime);
		}
	}

	class RotatingBuzzsawLarge : RotatingBuzzsaw
	{
		/// <summary>
		/// Arm 192 and radius 64, against 128 and 32 for the small saw Place builds.
		/// </summary>
		public RotatingBuzzsawLarge(Level level, Vector2 pivot) : base(level, pivot, 192, 64) { }
	}

	class VerticalBuzzsaw : Buzzsaw
	{
		float speed = 200;

		public VerticalBuzzsaw(Level level, Vector2 centre) : base(level, centre, 32) { }

		public override void Update(GameTime gameTime)
		{
			Vector2 step = new Vector2(0, speed * (float)gameTime.ElapsedGameTime.TotalSeconds);
			// Probes the rim in the direction of travel, centre plus radius after this step; a
			// solid probe reverses the speed instead of moving.
			if (Blocked(level, Position + step + new Vector2(0, Math.Sign(speed) * radius)))
				speed = -speed;
			else
				Position += step;
			base.Update(gameTime);
		}
	}
}
