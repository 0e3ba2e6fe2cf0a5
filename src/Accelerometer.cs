/*
 * Static, process-wide hookup point for the iOS accelerometer: one shared UIAccelerometer
 * reference, plus a handler field and a callback whose shapes match UIAccelerometer acceleration
 * events.
 */
#region Using Statements
using System;
using UIKit;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace OCD
{
	public static class Accelerometer
	{
		private static bool isInitialized;
		private static bool isActive;
		/// <summary>
		/// Starts as null, so code reading it must expect no device object until one is assigned.
		/// </summary>
		public static UIAccelerometer accelerometer = null;

		public static void Initialize()
		{
		}

		private static EventHandler<UIAccelerometerEventArgs> AccelerationHandler;

		private static void OnAcceleration(object sender, UIAccelerometerEventArgs e)
		{
		}
	}
}
