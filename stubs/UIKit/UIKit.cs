// Stand-in for the iOS UIKit namespace (the device's accelerometer, alert boxes and the
// application object): only the members the game calls.
using System;
using System.Threading;
using Foundation;
using Microsoft.Xna.Framework.Input;

namespace UIKit
{
	/// <summary>One accelerometer reading in g.</summary>
	public class UIAcceleration
	{
		public double X, Y, Z;
	}

	public class UIAccelerometerEventArgs : EventArgs
	{
		public UIAccelerometerEventArgs(UIAcceleration acceleration) { Acceleration = acceleration; }
		public UIAcceleration Acceleration { get; private set; }
	}

	/// <summary>
	/// Stands in for the device's tilt sensor: every UpdateInterval seconds it raises Acceleration
	/// from the keyboard, Left/Right arrows held giving a tilt to that side and none giving flat.
	/// </summary>
	public class UIAccelerometer
	{
		static UIAccelerometer shared;
		Timer timer;

		public static UIAccelerometer SharedAccelerometer
		{
			get { return shared ?? (shared = new UIAccelerometer()); }
		}

		public event EventHandler<UIAccelerometerEventArgs> Acceleration;

		/// <summary>Seconds between readings; setting it starts the readings.</summary>
		public double UpdateInterval
		{
			set { timer = new Timer(_ => Poll(), null, 0, Math.Max(1, (int)(value * 1000))); }
		}

		/// <summary>Reads the arrow keys and raises one reading.</summary>
		public void Poll()
		{
			KeyboardState keys;
			try { keys = Keyboard.GetState(); }
			catch (InvalidOperationException) { return; }
			double tilt = (keys.IsKeyDown(Keys.Left) ? -0.5 : 0) + (keys.IsKeyDown(Keys.Right) ? 0.5 : 0);
			// Held landscape, tilting to the right lowers the device's Y axis.
			var reading = new UIAcceleration { X = 0, Y = -tilt, Z = -1 };
			var handler = Acceleration;
			if (handler != null)
				handler(this, new UIAccelerometerEventArgs(reading));
		}
	}

	public class UIButtonEventArgs : EventArgs
	{
		public UIButtonEventArgs(int buttonIndex) { ButtonIndex = buttonIndex; }
		public int ButtonIndex { get; private set; }
	}

	/// <summary>Stands in for an alert box: Show writes its title and message to the console.</summary>
	public class UIAlertView
	{
		readonly string title, message;

		public UIAlertView(string title, string message, object del, string cancelButtonTitle, params string[] otherButtons)
		{
			this.title = title;
			this.message = message;
		}

		public event EventHandler<UIButtonEventArgs> Clicked;

		public void Show()
		{
			Console.WriteLine("[alert] " + title + ": " + message);
		}
	}

	/// <summary>Stands in for the application object: OpenUrl writes the URL to the console.</summary>
	public class UIApplication
	{
		public static readonly UIApplication SharedApplication = new UIApplication();

		public bool OpenUrl(NSUrl url)
		{
			Console.WriteLine("[open url] " + url.AbsoluteString);
			return true;
		}
	}
}
