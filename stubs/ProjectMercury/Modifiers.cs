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

	public class ScaleModifier : Modifier
	{
		public float InitialScale = 1f, UltimateScale = 1f;

		public override void Process(float deltaSeconds, float age, ref Particle particle)
		{
			particle.Scale = MathHelper.Lerp(InitialScale, UltimateScale, age);
		}
	}

	public class ColourModifier : Modifier
	{
		public Vector3 InitialColour = Vector3.One, UltimateColour = Vector3.One;

		public override void Process(float deltaSeconds, float age, ref Particle particle)
		{
			particle.Colour = Vector3.Lerp(InitialColour, UltimateColour, age);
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

	/// <summary>Turns particles at RotationRate radians a second.</summary>
	public class RotationModifier : Modifier
	{
		public float RotationRate;

		public override void Process(float deltaSeconds, float age, ref Particle particle)
		{
			particle.Rotation += RotationRate * deltaSeconds;
		}
	}
}
