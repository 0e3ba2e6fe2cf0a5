using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace OCD
{
	public class InputState
	{
		public KeyboardState CurrentKeyboardState;
		public KeyboardState LastKeyboardState;

		public TouchCollection TouchState;

		MouseState lastMouseState;

		public void Update()
		{
			LastKeyboardState = CurrentKeyboardState;
			CurrentKeyboardState = Keyboard.GetState();

			if (TouchPanel.GetCapabilities().IsConnected)
			{
				TouchState = TouchPanel.GetState();
				return;
			}

			MouseState mouse = Mouse.GetState();
			bool down = mouse.LeftButton == ButtonState.Pressed;
			bool wasDown = lastMouseState.LeftButton == ButtonState.Pressed;
			lastMouseState = mouse;
			if (!down && !wasDown)
			{
				TouchState = new TouchCollection();
				return;
			}
			TouchLocationState state = down ? (wasDown ? TouchLocationState.Moved : TouchLocationState.Pressed)
				: TouchLocationState.Released;
			TouchState = new TouchCollection(new[] { new TouchLocation(0, state, new Vector2(mouse.X, mouse.Y)) });
		}

		public bool IsNewKeyPress(Keys key)
		{
			return CurrentKeyboardState.IsKeyDown(key) && LastKeyboardState.IsKeyUp(key);
		}

		/// <summary>
		/// The phone's back key, which is Escape here.
		/// </summary>
		public bool IsBackPressed
		{
			get { return IsNewKeyPress(Keys.Escape); }
		}

		/// <summary>
		/// Runs one button's touch flags: touch is set while a finger is on area, clickIn plays the
		/// click-in sound once per press, and the result is true when a finger that was on area is
		/// released over it.
		/// </summary>
		public bool UpdateButton(Rectangle area, ref bool touch, ref bool wasTouching, ref bool clickIn)
		{
			bool released = false;
			wasTouching = touch;
			touch = false;
			foreach (TouchLocation location in TouchState)
			{
				bool inside = area.Contains((int)location.Position.X, (int)location.Position.Y);
				if (location.State == TouchLocationState.Released)
					released |= inside && wasTouching;
				else
					touch |= inside;
			}
			if (touch && !clickIn)
				AudioManager.ClickInSound();
			clickIn = touch;
			return released;
		}
	}
}
