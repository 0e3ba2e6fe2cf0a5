/*
 * Control that shows one image chosen by its constructor: a plain Texture2D, an Animation or a
 * StickmanAnimation, each at a given position. One overload also takes a Mercury particle effect
 * and its SpriteBatchRenderer. Drawing happens in Draw, which receives a DrawContext.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury;
using ProjectMercury.Modifiers; 
#endregion

namespace OCD.Controls
{
	public class ImageControl : Control
	{
		Texture2D texture;
		public Color Color;

		/// <summary>
		/// Both start null before any constructor body runs.
		/// </summary>
		public Animation animation = null;
		public StickmanAnimation stickmanAnimation = null;
		private int textureType;
		private float rotation;
		private ProjectMercury.ParticleEffect baseSpark;
		int eyeMode;

		public ImageControl (Texture2D texture, Vector2 position)
		{
		}

		public ImageControl (Animation animation, Vector2 position)
		{
		}

		public ImageControl (StickmanAnimation animation, Vector2 position)
		{
		}

		public ImageControl (Texture2D texture, Vector2 position, int textureType)
		{
		}

		public ImageControl (Animation animation, Vector2 position, ProjectMercury.ParticleEffect baseSpark,ProjectMercury.Renderers.SpriteBatchRenderer myRenderer)
		{
		}

		public Texture2D Texture 
		{ 
			set 
			{
			}
		}

		public override void Draw(DrawContext context)
		{
		}
	}
}
