/*
 * Control that draws text in a SpriteFont and Color at a position. The text comes either as a
 * string or as a StringBuilderMg, and the constructor overloads fill in progressively more of
 * these values.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace OCD.Controls
{
    public class TextControl : Control
    {
		private SpriteFont font;
		private string text;
		/// <summary>
		/// Starts null; only the StringBuilderMg overload takes a builder.
		/// </summary>
		private StringBuilderMg stringBuilder = null;
		public Color Color;

		public TextControl()
		{
		}

		public TextControl(string text, SpriteFont font)
		{
		}

		public TextControl(string text, SpriteFont font, Color color)
		{
		}

		public TextControl(string text, SpriteFont font, Color color, Vector2 position)
		{
		}

		public TextControl(StringBuilderMg stringBuilder, SpriteFont font, Color color, Vector2 position)
		{
		}

		public string Text { set {} }
		public SpriteFont Font { set {} }
		public override void Draw(DrawContext context)
		{
		}


    }
}
