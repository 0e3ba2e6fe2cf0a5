// Stand-in for the ProjectMercury particle library, which is not served: a small working particle
// system with only the members the game calls. Effects are built in code.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using ProjectMercury.Emitters;

namespace ProjectMercury
{
	/// <summary>One live particle.</summary>
	public struct Particle
	{
		public Vector2 Position;
		public Vector2 Velocity;
		public Vector3 Colour;
		public float Opacity;
		public float Scale;
		/// <summary>Seconds lived; the particle dies when it reaches the emitter's Term.</summary>
		public float Age;
	}

	/// <summary>A set of emitters triggered, updated and drawn together.</summary>
	public class ParticleEffect : List<AbstractEmitter>
	{
		public string Name;

		/// <summary>Releases a burst of particles from every emitter at position.</summary>
		public void Trigger(Vector2 position)
		{
			foreach (AbstractEmitter emitter in this)
				emitter.Trigger(position);
		}

		/// <summary>Ages, moves and modifies the particles over deltaSeconds.</summary>
		public void Update(float deltaSeconds)
		{
			foreach (AbstractEmitter emitter in this)
				emitter.Update(deltaSeconds);
		}

		public int ActiveParticlesCount
		{
			get
			{
				int count = 0;
				foreach (AbstractEmitter emitter in this)
					count += emitter.ActiveParticlesCount;
				return count;
			}
		}
	}
}
