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
		public bool Visible = true;
		public Control Parent { get; private set; }

		public int ChildCount { get { return children.Count; } }

		public Control this[int index] { get { return children[index]; } }

		public void AddChild(Control child)
		{
			child.Parent = this;
			children.Add(child);
			OnChildAdded(children.Count - 1, child);
		}

		public void RemoveChildAt(int index)
		{
			Control child = children[index];
			children.RemoveAt(index);
			child.Parent = null;
			OnChildRemoved(index, child);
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
				if (!child.Visible)
					continue;
				context.DrawOffset = origin + child.Position;
				child.Draw(context);
			}
			context.DrawOffset = origin;
		}
	}
}
