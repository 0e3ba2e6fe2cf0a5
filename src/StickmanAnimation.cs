using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	public class StickmanAnimation : Animation
	{
		public StickmanAnimation(Texture2D sheet, int row, int first, int frameCount, float frameTime, bool isLooping)
			: base(sheet, frameTime, isLooping, 64, 96, first * 64, row * 96, frameCount)
		{
		}
	}
}
