using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	/// <summary>
	/// A run of frames on one of the stick figure sheets.
	/// </summary>
	public class StickmanAnimation : Animation
	{
		/// <summary>
		/// frameCount frames of 64x96 from frame first of row row (rows are 96 pixels high).
		/// </summary>
		public StickmanAnimation(Texture2D sheet, int row, int first, int frameCount, float frameTime, bool isLooping)
			: base(sheet, frameTime, isLooping, 64, 96, first * 64, row * 96, frameCount)
		{
		}
	}
}
