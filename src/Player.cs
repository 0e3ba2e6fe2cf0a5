/*
 * The stick figure steered through a Level: tilt runs it, a tap jumps, tiles stop it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	/// <summary>
	/// Position is the middle of the feet. Body, tagged "player", lets ray casts find the player.
	/// </summary>
	class Player
	{
		public Level Level;
		public Vector2 Position, Velocity;
		public bool IsAlive = true, IsOnGround;
		public Body Body;

		StickmanAnimation idle, run, jump, fall, spawn, exit;
		StickmanPlayer sprite;
		SpriteEffects flip;
		/// <summary>
		/// Seconds since the spawn, the exit and the jump began (0 before).
		/// </summary>
		float spawnTime, exitTime, jumpTime, previousBottom;

		const float MoveAcceleration = 6600, MaxRunSpeed = 520, DragFactor = 0.85f, Gravity = 3400, MaxFallSpeed = 1000;
		const float MaxJumpTime = 0.38f, JumpLaunchVelocity = -5600, JumpControlPower = 0.14f;
		/// <summary>
		/// Run input (-1..1) for a tilt of 1 at sensitivity 1; the spawn and exit sheets' seconds.
		/// </summary>
		const float TiltScale = 0.4f, SheetTime = 16 * 0.03f;

		public Player(Level level, Vector2 position)
		{
			Level = level;
			Position = position;
			previousBottom = position.Y;
			StickmanAnimation[] figure = StickmanAnimation.Figure();
			idle = figure[0]; run = figure[1]; jump = figure[2]; fall = figure[3]; spawn = figure[4]; exit = figure[5];
			sprite.PlayAnimation(spawn);
			Body = level.World.CreateRectangle(32, 80, 1, BoundingRectangle.Center.ToVector2(), 0, BodyType.Kinematic);
			Body.Tag = "player";
		}

		public Rectangle BoundingRectangle { get { return new Rectangle((int)Position.X - 16, (int)Position.Y - 80, 32, 80); } }

		public bool IsExiting { get { return exitTime > 0; } }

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
			float movement = MathHelper.Clamp((pause.calibration - accelState.Acceleration.Y) * pause.newSensitivity * TiltScale, -1, 1);
			Vector2 previous = Position;
			Velocity.X = MathHelper.Clamp((Velocity.X + movement * MoveAcceleration * elapsed) * DragFactor, -MaxRunSpeed, MaxRunSpeed);
			Velocity.Y = MathHelper.Clamp(Velocity.Y + Gravity * elapsed, -MaxFallSpeed, MaxFallSpeed);
			// The jump lifts less the longer it lasts.
			if (jumpTime > 0 && (jumpTime += elapsed) <= MaxJumpTime)
				Velocity.Y = JumpLaunchVelocity * (1 - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
			else
				jumpTime = 0;
			Position += Velocity * elapsed;
			Position.Y = (float)Math.Round(Position.Y);
			HandleCollisions();
			if (Position.X == previous.X)
				Velocity.X = 0;
			if (Position.Y == previous.Y)
				Velocity.Y = jumpTime = 0;
			if (Velocity.X != 0)
				flip = Velocity.X < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
			sprite.PlayAnimation(!IsOnGround ? (Velocity.Y < 0 ? jump : fall) : Math.Abs(Velocity.X) > 20 ? run : idle);
			Body.Position = BoundingRectangle.Center.ToVector2();
		}

		public void Jump()
		{
			if (IsOnGround && jumpTime == 0)
			{
				jumpTime = float.Epsilon;
				AudioManager.PlaySound("jump");
				Level.Screen.Jumped(Position, Velocity.X < 0);
			}
		}

		/// <summary>
		/// With a ramp under a bottom corner, stands the feet on the higher ground under the corners
		/// (ramps are otherwise passable); then pushes out of Impassable tiles and, from above, Platforms.
		/// </summary>
		void HandleCollisions()
		{
			bool wasOnGround = IsOnGround, onRamp = false;
			IsOnGround = false;
			Rectangle bounds = BoundingRectangle;
			int row = (bounds.Bottom - 1) / Tile.Height;
			float surface = float.MaxValue;
			for (int corner = bounds.Left; corner < bounds.Right && Velocity.Y >= 0; corner += bounds.Width - 1)
				for (int x = (int)Math.Floor(corner / (float)Tile.Width), y = row - 1; y <= row + 1; y++)
				{
					TileCollision collision = Level.GetCollision(x, y);
					bool ramp = collision >= TileCollision.LeftRamp;
					float top = (y + 1 - (ramp ? Tile.RampHeight(collision, (corner - x * Tile.Width) / (float)Tile.Width) : 1)) * Tile.Height;
					// Going down a ramp the feet keep to it; falling they may have sunk a little.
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
			for (int y = bounds.Top / Tile.Height; y <= (bounds.Bottom - 1) / Tile.Height; y++)
				for (int x = (int)Math.Floor(bounds.Left / (float)Tile.Width); x <= (bounds.Right - 1) / Tile.Width; x++)
				{
					TileCollision collision = Level.GetCollision(x, y);
					Rectangle tile = Level.GetBounds(x, y);
					Vector2 half = new Vector2(bounds.Width + tile.Width, bounds.Height + tile.Height) / 2, distance = (bounds.Center - tile.Center).ToVector2();
					if (collision != TileCollision.Impassable && collision != TileCollision.Platform || Math.Abs(distance.X) >= half.X || Math.Abs(distance.Y) >= half.Y)
						continue;
					Vector2 depth = new Vector2(distance.X > 0 ? half.X : -half.X, distance.Y > 0 ? half.Y : -half.Y) - distance;
					bool fromAbove = previousBottom <= tile.Top;
					if (Math.Abs(depth.Y) < Math.Abs(depth.X) || collision == TileCollision.Platform)
					{
						IsOnGround |= fromAbove;
						if (collision == TileCollision.Impassable || fromAbove)
							Position.Y += depth.Y;
					}
					else
						Position.X += depth.X;
					bounds = BoundingRectangle;
				}
			previousBottom = bounds.Bottom;
		}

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
