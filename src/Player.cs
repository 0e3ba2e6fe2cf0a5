/*
 * The stick figure the player steers through a Level: tilt runs it, a tap jumps, tiles stop it,
 * and it dies or leaves by the exit.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	/// <summary>
	/// The player. Position is the middle of the figure's feet, in pixels.
	/// </summary>
	class Player
	{
		public Level Level;
		public Vector2 Position;
		/// <summary>
		/// Pixels a second; a hazard may set it to launch the player.
		/// </summary>
		public Vector2 Velocity;
		public bool IsAlive = true;
		public bool IsOnGround;
		/// <summary>
		/// Kinematic body tagged "player" kept over BoundingRectangle, so ray casts find the player.
		/// </summary>
		public Body Body;

		StickmanAnimation idle, run, jump, fall, spawn, exit;
		StickmanPlayer sprite;
		SpriteEffects flip;
		/// <summary>
		/// Seconds since the spawn began, since the exit began (0 before), and since the jump began
		/// (0 when not jumping).
		/// </summary>
		float spawnTime, exitTime, jumpTime;
		float previousBottom;

		const float MoveAcceleration = 6600, MaxRunSpeed = 520, DragFactor = 0.85f, GravityAcceleration = 3400, MaxFallSpeed = 1000;
		const float MaxJumpTime = 0.38f, JumpLaunchVelocity = -5600, JumpControlPower = 0.14f;
		/// <summary>
		/// Run input for a tilt of 1 at sensitivity 1; the input is clamped to -1..1.
		/// </summary>
		const float TiltScale = 0.4f;
		/// <summary>
		/// Seconds the spawn and exit animations last (16 frames each).
		/// </summary>
		const float SheetTime = 16 * 0.03f;

		public Player(Level level, Vector2 position)
		{
			Level = level;
			Position = position;
			previousBottom = position.Y;
			Texture2D sheet = GlobalAssets.stickManSpriteSheet;
			idle = new StickmanAnimation(sheet, 0, 0, 16, 0.08f, true);
			run = new StickmanAnimation(sheet, 1, 0, 16, 0.04f, true);
			jump = new StickmanAnimation(sheet, 2, 0, 8, 0.05f, false);
			fall = new StickmanAnimation(sheet, 2, 8, 8, 0.05f, false);
			spawn = new StickmanAnimation(GlobalAssets.stickManSpawnSheet, 0, 0, 16, 0.03f, false);
			exit = new StickmanAnimation(GlobalAssets.stickManExitSheet, 0, 0, 16, 0.03f, false);
			sprite.PlayAnimation(spawn);
			Body = level.World.CreateRectangle(32, 80, 1, BoundingRectangle.Center.ToVector2(), 0, BodyType.Kinematic);
			Body.Tag = "player";
		}

		public Rectangle BoundingRectangle
		{
			get { return new Rectangle((int)Position.X - 16, (int)Position.Y - 80, 32, 80); }
		}

		public bool IsExiting
		{
			get { return exitTime > 0; }
		}

		/// <summary>
		/// After the spawn: runs by the tilt (less the pause menu's calibration, times its
		/// sensitivity), jumps, collides and animates. Once the exit animation is over the level
		/// is ReachedExit.
		/// </summary>
		public void Update(GameTime gameTime, AccelerometerState accelState)
		{
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			if ((spawnTime += elapsed) < SheetTime || !IsAlive)
				return;
			if (IsExiting)
			{
				Level.ReachedExit = (exitTime += elapsed) >= SheetTime;
				return;
			}
			PauseMenuScreen pause = Level.Screen.PauseScreen;
			ApplyPhysics(elapsed, MathHelper.Clamp((pause.calibration - accelState.Acceleration.Y) * pause.newSensitivity * TiltScale, -1, 1));
			if (Velocity.X != 0)
				flip = Velocity.X < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
			if (!IsOnGround)
				sprite.PlayAnimation(Velocity.Y < 0 ? jump : fall);
			else
				sprite.PlayAnimation(Math.Abs(Velocity.X) > 20 ? run : idle);
			Body.Position = BoundingRectangle.Center.ToVector2();
		}

		/// <summary>
		/// A tap: starts a jump when standing.
		/// </summary>
		public void Jump()
		{
			if (IsOnGround && jumpTime == 0)
			{
				jumpTime = float.Epsilon;
				AudioManager.PlaySound("jump");
				Level.Screen.Jumped(Position, Velocity.X < 0);
			}
		}

		void ApplyPhysics(float elapsed, float movement)
		{
			Vector2 previousPosition = Position;
			Velocity.X = MathHelper.Clamp((Velocity.X + movement * MoveAcceleration * elapsed) * DragFactor, -MaxRunSpeed, MaxRunSpeed);
			Velocity.Y = MathHelper.Clamp(Velocity.Y + GravityAcceleration * elapsed, -MaxFallSpeed, MaxFallSpeed);
			// The jump lifts less the longer it lasts, up to MaxJumpTime.
			if (jumpTime > 0 && (jumpTime += elapsed) <= MaxJumpTime)
				Velocity.Y = JumpLaunchVelocity * (1 - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
			else
				jumpTime = 0;
			Position += Velocity * elapsed;
			Position.Y = (float)Math.Round(Position.Y);
			HandleCollisions();
			if (Position.X == previousPosition.X)
				Velocity.X = 0;
			if (Position.Y == previousPosition.Y)
				Velocity.Y = jumpTime = 0;
		}

		/// <summary>
		/// Stands the feet on the higher ramp surface under either bottom corner (ramps are
		/// passable otherwise), then pushes the figure out of Impassable tiles and out of the top
		/// of Platform tiles it came down onto.
		/// </summary>
		void HandleCollisions()
		{
			bool wasOnGround = IsOnGround;
			IsOnGround = false;
			Rectangle bounds = BoundingRectangle;
			int row = (bounds.Bottom - 1) / Tile.Height;
			float surface = float.MaxValue;
			bool onRamp = false;
			for (int corner = bounds.Left; corner < bounds.Right && Velocity.Y >= 0; corner += bounds.Width - 1)
				for (int x = (int)Math.Floor((float)corner / Tile.Width), y = row - 1; y <= row + 1; y++)
				{
					TileCollision collision = Level.GetCollision(x, y);
					bool ramp = collision >= TileCollision.LeftRamp;
					float top = (y + 1 - (ramp ? Tile.RampHeight(collision, (corner - x * Tile.Width) / (float)Tile.Width) : 1)) * Tile.Height;
					// Walking down a ramp keeps the feet on it; falling, they may have sunk a little. A
					// block's top under the other corner counts as ground too.
					if ((ramp || collision == TileCollision.Impassable) && Position.Y >= top - (wasOnGround ? 24 : 0) && Position.Y <= top + 24)
					{
						surface = Math.Min(surface, top);
						onRamp |= ramp;
					}
				}
			if (onRamp)
			{
				Position.Y = surface;
				Velocity.Y = 0;
				IsOnGround = true;
				bounds = BoundingRectangle;
			}

			int left = (int)Math.Floor((float)bounds.Left / Tile.Width), right = (bounds.Right - 1) / Tile.Width;
			for (int y = bounds.Top / Tile.Height; y <= (bounds.Bottom - 1) / Tile.Height; y++)
				for (int x = left; x <= right; x++)
				{
					TileCollision collision = Level.GetCollision(x, y);
					Rectangle tile = Level.GetBounds(x, y);
					Vector2 depth = IntersectionDepth(bounds, tile);
					if (collision != TileCollision.Impassable && collision != TileCollision.Platform || depth == Vector2.Zero)
						continue;
					if (Math.Abs(depth.Y) < Math.Abs(depth.X) || collision == TileCollision.Platform)
					{
						// Only from above does a Platform stop the figure.
						if (previousBottom <= tile.Top)
							IsOnGround = true;
						if (collision == TileCollision.Impassable || previousBottom <= tile.Top)
							Position.Y += depth.Y;
					}
					else
						Position.X += depth.X;
					bounds = BoundingRectangle;
				}
			previousBottom = bounds.Bottom;
		}

		/// <summary>
		/// How far a must move to leave b on each axis; zero when they do not overlap.
		/// </summary>
		static Vector2 IntersectionDepth(Rectangle a, Rectangle b)
		{
			Vector2 half = new Vector2(a.Width + b.Width, a.Height + b.Height) / 2;
			Vector2 distance = a.Center.ToVector2() - b.Center.ToVector2();
			if (Math.Abs(distance.X) >= half.X || Math.Abs(distance.Y) >= half.Y)
				return Vector2.Zero;
			return new Vector2(distance.X > 0 ? half.X - distance.X : -half.X - distance.X, distance.Y > 0 ? half.Y - distance.Y : -half.Y - distance.Y);
		}

		/// <summary>
		/// A death: the subject number goes up and is saved; GameplayScreen counts the death and
		/// restarts the level.
		/// </summary>
		public void OnKilled()
		{
			IsAlive = false;
			SaveComponent.subjectNumber++;
			SaveComponent.SaveSubjectNumber();
			AudioManager.PlaySound("death");
		}

		public void OnReachedExit()
		{
			exitTime = float.Epsilon;
			sprite.PlayAnimation(exit);
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			if (IsAlive)
				sprite.Draw(gameTime, spriteBatch, Position - new Vector2(0, 48), flip, Color.White);
		}
	}
}
