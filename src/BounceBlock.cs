/*
 * Block in a Level that keeps a type number, a position, a public bouncing flag and a Farseer Body
 * field, along with the World passed in; the constructor only stores its inputs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;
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
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
		}
	}
}
