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

		public Animation animation = null;
		public StickmanAnimation stickmanAnimation = null;
		private int textureType;
		private float rotation;
		private ProjectMercury.ParticleEffect baseSpark;
		int eyeMode;
		AnimationPlayer animationPlayer;
		StickmanPlayer stickmanPlayer;

		public ImageControl (Texture2D texture, Vector2 position)
		{
			Texture = texture;
			Position = position;
			Color = Color.White;
		}

		public ImageControl (Animation animation, Vector2 position)
		{
			this.animation = animation;
			animationPlayer.PlayAnimation(animation);
			Position = position;
			Color = Color.White;
		}

		public ImageControl (StickmanAnimation animation, Vector2 position)
		{
			stickmanAnimation = animation;
			stickmanPlayer.PlayAnimation(animation);
			Position = position;
			Color = Color.White;
		}

		public ImageControl (Texture2D texture, Vector2 position, int textureType)
			: this(texture, position)
		{
			this.textureType = textureType;
		}

		public ImageControl (Animation animation, Vector2 position, ProjectMercury.ParticleEffect baseSpark,ProjectMercury.Renderers.SpriteBatchRenderer myRenderer)
			: this(animation, position)
		{
			this.baseSpark = baseSpark;
		}

		public Texture2D Texture 
		{ 
			set 
			{
				texture = value;
				Size = new Vector2(value.Width, value.Height);
			}
		}

		public override void Draw(DrawContext context)
		{
			if (texture != null)
				context.SpriteBatch.Draw(texture, context.DrawOffset, Color);
			else if (animation != null)
				animationPlayer.Draw(context.GameTime, context.SpriteBatch, context.DrawOffset, SpriteEffects.None);
			else if (stickmanAnimation != null)
				stickmanPlayer.Draw(context.GameTime, context.SpriteBatch, context.DrawOffset, SpriteEffects.None, Color);
			base.Draw(context);
		}
	}
}
