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

		/// <summary>
		/// The tilt (Acceleration.Y) taken as level, the one read by the calibration running or
		/// done but not yet accepted, and seconds the calibration has run.
		/// </summary>
		public float calibration, newCalibration;
		float calibrationTime;

		/// <summary>
		/// Button areas: 0 resume, 1 music, 2 SFX, 3 exit, 4 sensitivity, 5 calibration, and in the
		/// boxes 6 accept, 7 cancel, 8 sensitivity plus, 9 sensitivity minus, 10 calibrate.
		/// </summary>
		public static readonly Rectangle[] Buttons = {
			new Rectangle(242, 290, 200, 100), new Rectangle(480, 300, 64, 64), new Rectangle(480, 410, 64, 64),
			new Rectangle(592, 420, 160, 80), new Rectangle(582, 290, 200, 100), new Rectangle(242, 410, 200, 100),
			new Rectangle(272, 480, 160, 80), new Rectangle(592, 480, 160, 80), new Rectangle(640, 330, 64, 64),
			new Rectangle(320, 330, 64, 64), new Rectangle(412, 320, 200, 100) };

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
			newSensitivity = 3;
		}

		/// <summary>
		/// Turns the spinner; while calibrating for a second, takes the tilt as newCalibration.
		/// </summary>
		public void Update(GameTime gameTime, AccelerometerState accelState)
		{
			float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
			rotation += elapsed * 6;
			if (isCalibrating)
			{
				newCalibration = accelState.Acceleration.Y;
				isCalibrating = (calibrationTime += elapsed) < 1;
			}
			else
				calibrationTime = 0;
		}
		public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
			spriteBatch.Draw(GlobalAssets.pauseStaticTop, Vector2.Zero, Color.White);
			spriteBatch.Draw(GlobalAssets.pauseStaticBottom, new Vector2(0, 568), Color.White);
			spriteBatch.Draw(GlobalAssets.pauseBox, new Vector2(pauseDrawWidth - 300, 184), Color.White);
			Texture2D title = GlobalAssets.pausedTextPic;
			if (exitBoxActive)
			{
				title = GlobalAssets.exitTitle;
				Button(spriteBatch, 6, GlobalAssets.acceptTouch, touchAccept);
				Button(spriteBatch, 7, GlobalAssets.cancelTouch, touchCancel);
			}
			else if (sensitivityActive)
			{
				title = GlobalAssets.sensitivityTitle;
				Texture2D[] levels = { GlobalAssets.sens1, GlobalAssets.sens2, GlobalAssets.sens3, GlobalAssets.sens4, GlobalAssets.sens5 };
				spriteBatch.Draw(levels[newSensitivity - 1], new Vector2(pauseDrawWidth - 100, 332), Color.White);
				Button(spriteBatch, 8, GlobalAssets.sensPlusTexTouch, touchSensPlus);
				Button(spriteBatch, 9, GlobalAssets.sensMinusTexTouch, touchSensMinus);
				Button(spriteBatch, 6, GlobalAssets.acceptTouch, touchAccept);
			}
			else if (calibrationActive)
			{
				title = GlobalAssets.calibrateTitle;
				if (isCalibrating)
				{
					spriteBatch.Draw(GlobalAssets.calibratingText, new Vector2(pauseDrawWidth - 200, 290), Color.White);
					spriteBatch.Draw(GlobalAssets.calibratingSpin, new Vector2(pauseDrawWidth, 430), null, Color.White, rotation, new Vector2(32), 1, SpriteEffects.None, 0);
				}
				else
				{
					Button(spriteBatch, 10, GlobalAssets.calibrateButtonTouch, touchCalibration);
					Button(spriteBatch, 6, GlobalAssets.acceptTouch, touchAccept);
					Button(spriteBatch, 7, GlobalAssets.cancelTouch, touchCancel);
				}
			}
			else
			{
				spriteBatch.Draw(touchResume ? GlobalAssets.resumeTouch : GlobalAssets.resumePic, Buttons[0], Color.White);
				Button(spriteBatch, 1, SaveComponent.music ? GlobalAssets.pauseMusicOnTouch : GlobalAssets.pauseMusicOffTouch, touchMusic);
				Button(spriteBatch, 2, SaveComponent.sfx ? GlobalAssets.pauseSFXOnTouch : GlobalAssets.pauseSFXOffTouch, touchSFX);
				Button(spriteBatch, 3, GlobalAssets.pauseExitTouch, touchExit);
				Button(spriteBatch, 4, GlobalAssets.sensitivityTouch, touchSensitivity);
				Button(spriteBatch, 5, GlobalAssets.calibrateTouch, touchCalibration);
			}
			spriteBatch.Draw(title, new Vector2(pauseDrawWidth - 200, 194), Color.White);
		}

		/// <summary>
		/// A button's Touch texture: full while touched, MedGray otherwise.
		/// </summary>
		void Button(SpriteBatch spriteBatch, int index, Texture2D texture, bool touch)
		{
			spriteBatch.Draw(texture, Buttons[index], touch ? Color.White : MedGray);
		}
	}
}
