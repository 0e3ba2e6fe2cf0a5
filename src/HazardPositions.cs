using Microsoft.Xna.Framework;
using nkast.Aether.Physics2D.Dynamics;

namespace OCD
{
	partial class AdvancingBuzzsaw : IHazard
	{
		public Vector2 Position { get; set; }
	}

	partial class AdvancingBuzzsawRight : IHazard
	{
		public Vector2 Position { get; set; }
	}

	partial class AdvancingBuzzsawUp : IHazard
	{
		public Vector2 Position { get; set; }
	}

	partial class BounceBlock : IHazard
	{
		public Vector2 Position { get; set; }

		/// <summary>
		/// The block's static body, owned by its level tile.
		/// </summary>
		public Body Body { get { return body; } }
	}
}
