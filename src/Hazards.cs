namespace OCD
{
	class FallSpike { }
	class FallSpikeMed { }
	class FallSpikeLong { }
	class SpikeRoof { }
	class Enemy { }
	class WallEnemy { }
	class RotatingBuzzsawLarge { }
	class RotatingBuzzsaw { }
	class Buzzsaw { }
	class VerticalBuzzsaw { }
}
