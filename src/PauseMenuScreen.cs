/*
 * Pause overlay drawn over play. Unlike the other screens it does not derive from GameScreen, so
 * its LoadContent, Update and Draw are ordinary methods that its owner calls. Update is given the
 * accelerometer state for tilt calibration, and Draw is given the SpriteBatch. Public touch and
 * active flags let the owner read the player's choices.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using nkast.Aether.Physics2D.Dynamics;
using nkast.Aether.Physics2D.Diagnostics; 

using nkast.Aether.Physics2D.Collision; 

using nkast.Aether.Physics2D.Collision.Shapes; 

using nkast.Aether.Physics2D.Common;
using nkast.Aether.Physics2D.Common.Decomposition;
using Microsoft.Xna.Framework.Content;
#endregion

namespace OCD
{
	/// <summary>
	/// The pause menu comes up over the top of the game,
	/// giving the player options to resume or quit.
	/// </summary>
	class PauseMenuScreen
	{
		public int pauseDrawWidth;

		public bool touchResume;
		public bool touchMusic, touchSFX;
		public bool touchExit;
		public bool touchSensitivity;
		public bool touchCalibration, touchAccept, touchCancel;

		public bool exitBoxActive;
		public bool calibrationActive;
		public bool sensitivityActive;

		public bool isCalibrating;

		public bool touchSensPlus;
		public bool touchSensMinus;

		public int newSensitivity;

		float rotation = 0;

		Color MedGray = new Color(128,128,128,100); 



		public PauseMenuScreen()
		{
			// Half the screen width with integer division: 1024 gives 512, and an odd 1023 gives
			// 511.
			pauseDrawWidth = OCD.Game1.ScreenWidth / 2;
		}

		public void LoadContent()
		{
		}

		public void Update(GameTime gameTime, AccelerometerState accelState)
		{
		}
		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
		}
	}
}
