using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD.Controls
{
	/// <summary>
	/// What a control needs to draw itself: the batch, the frame's time and where its parent is.
	/// </summary>
	public class DrawContext
	{
		public SpriteBatch SpriteBatch;
		public GameTime GameTime;
		public Vector2 DrawOffset;
	}
}
