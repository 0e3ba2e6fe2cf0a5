/*
 * Abstract base for menu screens. Entries live in one public list, next to a public index of the
 * selected entry, and derived screens override OnSelectEntry and OnCancel to react. The second
 * OnCancel overload has the (sender, PlayerIndexEventArgs) shape of MenuEntry.Selected, so it can
 * be attached directly as an entry's handler.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace OCD
{
	/// <summary>
	/// Base class for screens that contain a menu of options. The user can
	/// move up and down to select an entry, or cancel to back out of the screen.
	/// </summary>
	internal abstract class MenuScreen : GameScreen
	{
		/// <summary>
		/// Gets the list of menu entries, so derived classes can add
		/// or change the menu contents.
		/// </summary>
		public List<MenuEntry> menuEntries = new List<MenuEntry>();
		public int selectedEntry = 0;

		public MenuScreen(string menuTitle)
		{
			TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
			TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
		}


		protected IList<MenuEntry> MenuEntries 
		{ 
			get 
			{ 
				return menuEntries; 
			} 
		}
	

		/// <summary>
		/// This virtual method is called when the user selects a menu entry.
		/// </summary>
		protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
		{
			selectedEntry = entryIndex;
			menuEntries[entryIndex].OnSelectEntry(playerIndex);
		}


		/// <summary>
		/// This virtual method is called when the menu is cancelled.
		/// </summary>
		protected virtual void OnCancel(PlayerIndex playerIndex)
		{
			ExitScreen();
		}


		/// <summary>
		/// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
		/// </summary>
		protected void OnCancel(object sender, PlayerIndexEventArgs e)
		{
			OnCancel(e.PlayerIndex);
		}
	}
}
