using Microsoft.Xna.Framework;

namespace OCD
{
	partial class AdvancingBuzzsaw
	{
		public Vector2 Position { get; set; }
	}

	partial class AdvancingBuzzsawRight
	{
		public Vector2 Position { get; set; }
	}

	partial class AdvancingBuzzsawUp
	{
		public Vector2 Position { get; set; }
	}

	partial class BounceBlock
	{
		public Vector2 Position { get; set; }
	}
}
