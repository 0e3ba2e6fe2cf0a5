using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace OCD.Controls
{
	/// <summary>
	/// Follows horizontal drags across a row of pages and snaps to the nearest page on release.
	/// </summary>
	public class PageFlipTracker
	{
		/// <summary>
		/// A release nearer than this to its press is a tap, not a drag.
		/// </summary>
		const float TapDistance = 10;

		public float PageWidth;
		public int PageCount;
		public int CurrentPage;

		/// <summary>
		/// How far the row is scrolled: page i shows at i * PageWidth - Offset.
		/// </summary>
		public float Offset;

		public bool Dragging;

		/// <summary>
		/// Set by a release without a drag, until the next press.
		/// </summary>
		public bool Tapped;

		float pressX, pressOffset;

		/// <summary>
		/// Takes one finger's state at x; moves and releases count only after a press.
		/// </summary>
		public void HandleTouch(TouchLocationState state, float x)
		{
			if (state == TouchLocationState.Pressed)
			{
				Dragging = true;
				Tapped = false;
				pressX = x;
				pressOffset = Offset;
			}
			else if (Dragging)
			{
				Offset = MathHelper.Clamp(pressOffset + pressX - x, 0, (PageCount - 1) * PageWidth);
				if (state == TouchLocationState.Released)
				{
					Dragging = false;
					Tapped = Math.Abs(x - pressX) < TapDistance;
					CurrentPage = (int)Math.Round(Offset / PageWidth);
				}
			}
		}

		/// <summary>
		/// Eases the row onto the current page while no finger holds it.
		/// </summary>
		public void Update(float seconds)
		{
			if (!Dragging)
				Offset = MathHelper.Lerp(Offset, CurrentPage * PageWidth, Math.Min(1, seconds * 10));
		}
	}
}
