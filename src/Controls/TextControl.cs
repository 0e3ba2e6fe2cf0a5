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
		private StringBuilderMg stringBuilder = null;
		public Color Color;

		public TextControl()
			: this(string.Empty, null)
		{
		}

		public TextControl(string text, SpriteFont font)
			: this(text, font, Color.White)
		{
		}

		public TextControl(string text, SpriteFont font, Color color)
			: this(text, font, color, Vector2.Zero)
		{
		}

		public TextControl(string text, SpriteFont font, Color color, Vector2 position)
		{
			this.text = text;
			this.font = font;
			Color = color;
			Position = position;
			Measure();
		}

		public TextControl(StringBuilderMg stringBuilder, SpriteFont font, Color color, Vector2 position)
			: this(string.Empty, font, color, position)
		{
			this.stringBuilder = stringBuilder;
		}

		public string Text { set { text = value; Measure(); } }
		public SpriteFont Font { set { font = value; Measure(); } }

		/// <summary>
		/// Sizes the control to its string; a builder's text changes as it is drawn, so it is not measured.
		/// </summary>
		void Measure()
		{
			if (font != null)
				Size = font.MeasureString(text);
		}

		public override void Draw(DrawContext context)
		{
			if (stringBuilder != null)
				context.SpriteBatch.DrawString(font, stringBuilder.StringBuilder, context.DrawOffset, Color);
			else
				context.SpriteBatch.DrawString(font, text, context.DrawOffset, Color);
			base.Draw(context);
		}


    }
}
