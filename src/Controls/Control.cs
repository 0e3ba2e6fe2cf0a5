/*
 * Base of the level select's controls: a position, a size and a list of child controls, each
 * drawn relative to its parent.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace OCD.Controls
{
	public class Control
	{
		List<Control> children = new List<Control>();

		public Vector2 Position;
		public Vector2 Size;

		public int ChildCount { get { return children.Count; } }

		public Control this[int index] { get { return children[index]; } }

		public void AddChild(Control child)
		{
			children.Add(child);
			OnChildAdded(children.Count - 1, child);
		}

		protected virtual void OnChildAdded(int index, Control child) { }

		protected virtual void OnChildRemoved(int index, Control child) { }

		public virtual void Update(GameTime gametime)
		{
			foreach (Control child in children)
				child.Update(gametime);
		}

		public virtual void HandleInput(InputState input)
		{
			foreach (Control child in children)
				child.HandleInput(input);
		}

		/// <summary>
		/// Draws the children, each offset by this control's position.
		/// </summary>
		public virtual void Draw(DrawContext context)
		{
			Vector2 origin = context.DrawOffset;
			foreach (Control child in children)
			{
				context.DrawOffset = origin + child.Position;
				child.Draw(context);
			}
			context.DrawOffset = origin;
		}
	}
}
