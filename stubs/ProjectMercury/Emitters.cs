// Stand-in for ProjectMercury's emitters: a burst of particles released from a point or a circle.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ProjectMercury.Modifiers;

namespace ProjectMercury.Emitters
{
	public abstract class AbstractEmitter
	{
		static readonly Random random = new Random();

		/// <summary>Most particles alive at once.</summary>
		public int Budget = 500;
		/// <summary>Seconds each particle lives.</summary>
		public float Term = 1f;
		public int ReleaseQuantity = 10;
		/// <summary>Release speed in pixels a second, picked between the two values.</summary>
		public float ReleaseSpeedMin, ReleaseSpeedMax;
		public Vector3 ReleaseColour = Vector3.One;
		public float ReleaseScaleMin = 1f, ReleaseScaleMax = 1f;
		public Texture2D ParticleTexture;
		public readonly List<Modifier> Modifiers = new List<Modifier>();
		public readonly List<Particle> Particles = new List<Particle>();

		public int ActiveParticlesCount { get { return Particles.Count; } }

		protected static float Between(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		/// <summary>Where a new particle starts, relative to the trigger, and its direction.</summary>
		protected abstract void GenerateOffsetAndDirection(out Vector2 offset, out Vector2 direction);

		public void Trigger(Vector2 position)
		{
			for (int i = 0; i < ReleaseQuantity && Particles.Count < Budget; i++)
			{
				Vector2 offset, direction;
				GenerateOffsetAndDirection(out offset, out direction);
				Particles.Add(new Particle
				{
					Position = position + offset,
					Velocity = direction * Between(ReleaseSpeedMin, ReleaseSpeedMax),
					Colour = ReleaseColour,
					Opacity = 1f,
					Scale = Between(ReleaseScaleMin, ReleaseScaleMax),
				});
			}
		}

		public void Update(float deltaSeconds)
		{
			for (int i = Particles.Count - 1; i >= 0; i--)
			{
				Particle particle = Particles[i];
				particle.Age += deltaSeconds;
				if (particle.Age >= Term)
				{
					Particles.RemoveAt(i);
					continue;
				}
				particle.Position += particle.Velocity * deltaSeconds;
				foreach (Modifier modifier in Modifiers)
					modifier.Process(deltaSeconds, particle.Age / Term, ref particle);
				Particles[i] = particle;
			}
		}

		protected static Vector2 RandomDirection()
		{
			float angle = Between(0, MathHelper.TwoPi);
			return new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
		}
	}

	/// <summary>Releases every particle from the trigger point in a random direction.</summary>
	public class PointEmitter : AbstractEmitter
	{
		protected override void GenerateOffsetAndDirection(out Vector2 offset, out Vector2 direction)
		{
			offset = Vector2.Zero;
			direction = RandomDirection();
		}
	}

	/// <summary>Releases particles from within a circle (or its edge when Ring is set).</summary>
	public class CircleEmitter : AbstractEmitter
	{
		public float Radius;
		public bool Ring;
		/// <summary>When set, particles move away from the centre; otherwise in a random direction.</summary>
		public bool Radiate;

		protected override void GenerateOffsetAndDirection(out Vector2 offset, out Vector2 direction)
		{
			Vector2 outward = RandomDirection();
			offset = outward * (Ring ? Radius : Between(0, Radius));
			direction = Radiate ? outward : RandomDirection();
		}
	}
}
