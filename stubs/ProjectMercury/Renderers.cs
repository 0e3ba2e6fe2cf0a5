// Stand-in for ProjectMercury's SpriteBatch renderer: draws the live particles of an effect.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Emitters;

namespace ProjectMercury.Renderers
{
	public class SpriteBatchRenderer
	{
		SpriteBatch spriteBatch;

		public IGraphicsDeviceService GraphicsDeviceService;

		public void LoadContent(ContentManager content)
		{
			spriteBatch = new SpriteBatch(GraphicsDeviceService.GraphicsDevice);
		}

		public void RenderEffect(ParticleEffect effect)
		{
			Matrix transform = Matrix.Identity;
			RenderEffect(effect, ref transform);
		}

		public void RenderEffect(ParticleEffect effect, ref Matrix transform)
		{
			foreach (AbstractEmitter emitter in effect)
			{
				if (emitter.ParticleTexture == null || emitter.Particles.Count == 0)
					continue;
				Texture2D texture = emitter.ParticleTexture;
				Vector2 origin = new Vector2(texture.Width, texture.Height) / 2f;
				spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null, transform);
				foreach (Particle particle in emitter.Particles)
					spriteBatch.Draw(texture, particle.Position, null, new Color(particle.Colour) * particle.Opacity,
						0f, origin, particle.Scale, SpriteEffects.None, 0f);
				spriteBatch.End();
			}
		}
	}
}
