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
		public static UIAccelerometer accelerometer = null;

		/// <summary>
		/// The latest reading, kept until GetState asks for it.
		/// </summary>
		private static Vector3 nextValue;

		public static void Initialize()
		{
			if (isInitialized)
				return;

			accelerometer = UIAccelerometer.SharedAccelerometer;
			AccelerationHandler = OnAcceleration;
			accelerometer.Acceleration += AccelerationHandler;
			accelerometer.UpdateInterval = 1.0 / 60.0;
			isInitialized = true;
		}

		private static EventHandler<UIAccelerometerEventArgs> AccelerationHandler;

		private static void OnAcceleration(object sender, UIAccelerometerEventArgs e)
		{
			nextValue = new Vector3((float)e.Acceleration.X, (float)e.Acceleration.Y, (float)e.Acceleration.Z);
			isActive = true;
		}

		/// <summary>
		/// The latest reading, and whether any reading has come yet.
		/// </summary>
		public static AccelerometerState GetState()
		{
			return new AccelerometerState(nextValue, isActive);
		}
	}
}
