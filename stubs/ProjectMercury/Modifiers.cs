// Stand-in for ProjectMercury's modifiers: each changes live particles as they age.
using Microsoft.Xna.Framework;

namespace ProjectMercury.Modifiers
{
	public abstract class Modifier
	{
		/// <summary>age runs from 0 at release to 1 at the end of the particle's term.</summary>
		public abstract void Process(float deltaSeconds, float age, ref Particle particle);
	}

	public class OpacityModifier : Modifier
	{
		public float Initial = 1f, Ultimate = 0f;

		public override void Process(float deltaSeconds, float age, ref Particle particle)
		{
			particle.Opacity = MathHelper.Lerp(Initial, Ultimate, age);
		}
	}

	/// <summary>Pulls particles along Gravity, in pixels a second squared.</summary>
	public class LinearGravityModifier : Modifier
	{
		public Vector2 Gravity;

		public override void Process(float deltaSeconds, float age, ref Particle particle)
		{
			particle.Velocity += Gravity * deltaSeconds;
		}
	}
}
