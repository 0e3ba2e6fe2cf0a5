/*
 * Block in a Level that keeps a type number, a position, a public bouncing flag and a Farseer Body
 * field, along with the World passed in; the constructor only stores its inputs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{

	partial class BounceBlock
	{
		private Level level;

		int type;

		public bool bouncing;

		World world;

		Body body;

		public BounceBlock(Level level, Vector2 position, int type, World world)
		{
			this.world = world;
			this.level = level;
			this.type = type;
			this.Position = position;
		}

		public Level Level
		{
			get { return level; }
		}

		public void LoadContent()
		{
			body = world.CreateRectangle(Tile.Width, Tile.Height, 1, Position, 0, BodyType.Static);
		}

		/// <summary>
		/// Bouncing holds the player's launch speed until four tiles up or stopped.
		/// </summary>
		public void Update(GameTime gameTime)
		{
			Player player = level.Player;
			float top = Position.Y - Tile.Height / 2;
			if (player.IsOnGround && player.Position.Y == top && Math.Abs(player.Position.X - Position.X) < 48)
			{
				bouncing = true;
				player.Velocity.Y = -1;
				AudioManager.SpringSound();
			}
			if (bouncing &= player.Velocity.Y < 0 && player.Position.Y > top - 4 * Tile.Height)
				player.Velocity.Y = -1000;
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(GlobalAssets.blank, Position - Tile.Size / 2, null, bouncing ? Color.Yellow : Color.LimeGreen, 0, Vector2.Zero, Tile.Size, SpriteEffects.None, 0);
		}
	}
}
