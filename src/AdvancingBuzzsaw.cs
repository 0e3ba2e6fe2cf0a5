/*
 * Saw hazard that belongs to a Level and has a position, a tile collision mode and a facing
 * direction. It also has a fixed move speed of 100, a rotation angle, a stop flag and a blood
 * level counter starting at zero. Direction and collision can be changed later through write-only
 * properties. Update and UpdateSaw are separate per-frame entry points alongside LoadContent and
 * Draw.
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

	partial class AdvancingBuzzsaw
	{
		private Level level;
		FaceDirection direction;
		TileCollision collision;
		private const float MoveSpeed = 100.0f;

		public float RotationAngle;
		public bool stop;

		public int bloodLevel = 0;

		public AdvancingBuzzsaw(Level level, Vector2 position, TileCollision collision)
		{
			this.level = level;
			this.Position = position;
			this.collision = collision;
			// Always starts facing Left, whatever the position.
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
			Position = Buzzsaw.Advance(level, Position, new Vector2((int)direction, 0) * MoveSpeed, ref stop, gameTime);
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
