/*
 * Projectile record with public sprite, rotation and alive fields; the constructor takes an
 * already loaded texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	class Bullet
	{
		public Texture2D sprite;
		public float rotation;
		public bool alive;
		/// <summary>
		/// Centre in pixels.
		/// </summary>
		public Vector2 position;
		public Bullet(Texture2D loadedTexture)
		{
			sprite = loadedTexture;
			alive = true;
		}
	}
}
