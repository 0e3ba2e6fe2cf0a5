using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OCD
{
    /// <summary>
    /// Represents a blittable struct containing no heap allocations that that
    /// captures a snapshot of the current accelerometer status.
    /// Returned by the Accelerometer.GetState method.
    /// </summary>
    /// <remarks>
    /// Uses a conscious and deliberate abbreviated place for Active 
    /// for the IsActive property
    /// </remarks>
    /// 
    public struct AccelerometerState
    {
        /// <summary>
        /// Gets the Acceleration vector of the most recent
        /// AccelerometerReading event. Defaults to zero.
        /// </summary>
        public Vector3 Acceleration { get; private set; }

        /// <summary>
        /// Returns whether this AccelerometerState was captured
        /// while the accelerometer was active.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Constructs a new MotionState.
        /// </summary>
        /// <param name="acceleration">The reported motion with respect to gravity.</param>
        /// <param name="isActive">State of accelerometer activation.</param>
        ///
        public AccelerometerState
            (Vector3 acceleration, bool isActive) : this()
        {
            Acceleration = acceleration;
            IsActive = isActive;
        }
    }
}
