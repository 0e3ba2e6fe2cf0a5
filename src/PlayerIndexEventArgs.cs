using System;
using Microsoft.Xna.Framework;

namespace OCD
{
	/// <summary>
	/// Custom event argument which includes the index of the player who
	/// triggered the event. This is used by the MenuEntry.Selected event.
	/// </summary>
	class PlayerIndexEventArgs : EventArgs
	{
		/// <summary>
		/// Carries the player index into event handlers.
		/// </summary>
		public PlayerIndexEventArgs(PlayerIndex playerIndex)
		{ PlayerIndex = playerIndex; }

		public PlayerIndex PlayerIndex { get; private set; }
	}
}
