/*
 * One selectable item of a menu screen. Its text, an optional texture and a screen position arrive
 * through write-only setters. A Selected event of type EventHandler<PlayerIndexEventArgs> lets the
 * owning menu attach handlers. OnSelectEntry is protected internal and virtual, so subclasses may
 * replace how selection is raised.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace OCD
{
	/// <summary>
	/// Helper class represents a single entry in a MenuScreen. This provides
	/// an event that will be raised when the menu entry is selected.
	/// </summary>
	internal class MenuEntry
	{
		/// <summary>
		/// The text rendered for this entry.
		/// </summary>
		private string text;

		/// <summary>
		/// Sets the text of this menu entry.
		/// </summary>
		public string Text
		{
			set { text = value; }
		}

		Texture2D texture;
		Vector2 position;

		public Vector2 Position
		{
			set { position = value; }
		}

		public Texture2D Texture
		{
			set { texture = value; }
		}

		/// <summary>
		/// Event raised when the menu entry is selected.
		/// </summary>
		public event EventHandler<PlayerIndexEventArgs> Selected;

		/// <summary>
		/// Method for raising the Selected event.
		/// </summary>
		protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
		{
			if (Selected != null)
				Selected(this, new PlayerIndexEventArgs(playerIndex));
		}

		/// <summary>
		/// Constructs a new menu entry with the specified text.
		/// </summary>
		public MenuEntry(string text)
		{
			this.text = text;
		}
	}
}
