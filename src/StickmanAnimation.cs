/*
 * Builds stick figure animations from 64 by 96 pixel frames, each set by sheet row and starting
 * column; Figure returns six in the order Player unpacks them.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	public class StickmanAnimation : Animation
	{
		public StickmanAnimation(Texture2D sheet, int row, int first, int frameCount, float frameTime, bool isLooping)
			: base(sheet, frameTime, isLooping, 64, 96, first * 64, row * 96, frameCount)
		{
		}

		/// <summary>
		/// The stick figure's idle, run, jump, fall, spawn and exit animations.
		/// </summary>
		public static StickmanAnimation[] Figure()
		{
			Texture2D sheet = GlobalAssets.stickManSpriteSheet;
			// Jump and fall share row 2, columns 0-7 and 8-15; spawn and exit run 16 frames of
			// 0.03 s, 0.48 s, matching Player's SheetTime.
			return new[] { new StickmanAnimation(sheet, 0, 0, 16, 0.08f, true), new StickmanAnimation(sheet, 1, 0, 16, 0.04f, true),
				new StickmanAnimation(sheet, 2, 0, 8, 0.05f, false), new StickmanAnimation(sheet, 2, 8, 8, 0.05f, false),
				new StickmanAnimation(GlobalAssets.stickManSpawnSheet, 0, 0, 16, 0.03f, false),
				new StickmanAnimation(GlobalAssets.stickManExitSheet, 0, 0, 16, 0.03f, false) };
		}
	}
}
