/*
 * Saw hazard owned by a Level, with a position, a tile collision mode and a facing direction. Its
 * constant move speed of 150 is one and a half times the 100 used by the other advancing saw
 * classes. It also has a rotation angle, a stop flag and a blood level that begins at zero.
 * Direction and collision are write-only properties.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;
using ProjectMercury;
using ProjectMercury.Renderers;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;

namespace OCD
{

	partial class AdvancingBuzzsawUp
	{
		private Level level;
		FaceDirection direction;
		TileCollision collision;
		private const float MoveSpeed = 150.0f;

		public float RotationAngle;
		public bool stop;

		public int bloodLevel = 0;

		public AdvancingBuzzsawUp(Level level, Vector2 position, TileCollision collision)
		{
			this.level = level;
			this.Position = position;
			this.collision = collision;
			// Starts facing Left, the same default the other advancing saws use.
			this.direction = FaceDirection.Left;
		}

		/// <summary>
		/// Gets the level which owns this buzzsaw.
		/// </summary>
		public Level Level
		{
			get { return level; }
		}

		/// <summary>
		/// Sets the current direction of this buzzsaw.
		/// </summary>
		public FaceDirection Direction
		{
			set{direction = value;}
		}

		/// <summary>
		/// Sets the current collision.
		/// </summary>
		public TileCollision Collision
		{
			set{collision = value;}
		}


		public void LoadContent()
		{
			// sawSheet is in GlobalAssets.
		}

		public void Update(GameTime gameTime)
		{
			Position = Buzzsaw.Advance(level, Position, -Vector2.UnitY * MoveSpeed, ref stop, gameTime);
			UpdateSaw(gameTime);
		}

		public void UpdateSaw(GameTime gameTime)
		{
			Buzzsaw.Spin(level, Position, 64, ref RotationAngle, ref bloodLevel, gameTime);
		}

		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			Buzzsaw.DrawSaw(spriteBatch, Position, 64, RotationAngle, bloodLevel);
		}
	}
}
