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
		/// The tilt (Acceleration.Y) taken as level, and the one read by the calibration.
		/// </summary>
		public float calibration, newCalibration;
		float calibrationTime;

		/// <summary>
		/// Button areas: 0 resume, 1 music, 2 SFX, 3 exit, 4 sensitivity, 5 calibration; in the boxes
		/// 6 accept, 7 cancel, 8 plus, 9 minus, 10 calibrate.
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
			pauseDrawWidth = Game1.ScreenWidth / 2;
		}

		public void LoadContent()
		{
			newSensitivity = 3;
		}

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
			spriteBatch.Draw(exitBoxActive ? GlobalAssets.exitTitle : sensitivityActive ? GlobalAssets.sensitivityTitle
				: calibrationActive ? GlobalAssets.calibrateTitle : GlobalAssets.pausedTextPic, new Vector2(pauseDrawWidth - 200, 194), Color.White);
			if (sensitivityActive)
				spriteBatch.Draw(new[] { GlobalAssets.sens1, GlobalAssets.sens2, GlobalAssets.sens3, GlobalAssets.sens4, GlobalAssets.sens5 }[newSensitivity - 1], new Vector2(pauseDrawWidth - 100, 332), Color.White);
			if (isCalibrating)
			{
				spriteBatch.Draw(GlobalAssets.calibratingText, new Vector2(pauseDrawWidth - 200, 290), Color.White);
				spriteBatch.Draw(GlobalAssets.calibratingSpin, new Vector2(pauseDrawWidth, 430), null, Color.White, rotation, new Vector2(32), 1, SpriteEffects.None, 0);
			}
			this.spriteBatch = spriteBatch;
			HandleInput(null);
		}

		InputState input;
		SpriteBatch spriteBatch;
		bool[] wasTouching = new bool[Buttons.Length], clickIn = new bool[Buttons.Length];

		/// <summary>
		/// Runs the buttons of the box shown, or draws them when input is null (from Draw). True
		/// when the menu closes: by Resume or back, or by the exit box's Accept (exitBoxActive stays).
		/// </summary>
		public bool HandleInput(InputState input)
		{
			this.input = input;
			bool back = input != null && input.IsBackPressed;
			if (exitBoxActive)
			{
				if (Button(6, GlobalAssets.acceptTouch, ref touchAccept))
					return true;
				exitBoxActive = !Button(7, GlobalAssets.cancelTouch, ref touchCancel) && !back;
			}
			else if (sensitivityActive)
			{
				newSensitivity = MathHelper.Clamp(newSensitivity + (Button(8, GlobalAssets.sensPlusTexTouch, ref touchSensPlus) ? 1 : 0)
					- (Button(9, GlobalAssets.sensMinusTexTouch, ref touchSensMinus) ? 1 : 0), 1, 5);
				sensitivityActive = !Button(6, GlobalAssets.acceptTouch, ref touchAccept) && !back;
			}
			else if (calibrationActive)
			{
				if (isCalibrating)
					return false;
				isCalibrating = Button(10, GlobalAssets.calibrateButtonTouch, ref touchCalibration);
				bool accept = Button(6, GlobalAssets.acceptTouch, ref touchAccept);
				if (accept)
					calibration = newCalibration;
				calibrationActive = !accept && !Button(7, GlobalAssets.cancelTouch, ref touchCancel) && !back;
			}
			else
			{
				if (Button(0, touchResume ? GlobalAssets.resumeTouch : GlobalAssets.resumePic, ref touchResume) || back)
					return true;
				if (Button(1, SaveComponent.music ? GlobalAssets.pauseMusicOnTouch : GlobalAssets.pauseMusicOffTouch, ref touchMusic))
				{
					SaveComponent.music = !SaveComponent.music;
					SaveComponent.SaveSoundOptions();
					AudioManager.PauseResumeMenuSong(SaveComponent.music);
				}
				if (Button(2, SaveComponent.sfx ? GlobalAssets.pauseSFXOnTouch : GlobalAssets.pauseSFXOffTouch, ref touchSFX))
				{
					SaveComponent.sfx = !SaveComponent.sfx;
					SaveComponent.SaveSoundOptions();
				}
				exitBoxActive = Button(3, GlobalAssets.pauseExitTouch, ref touchExit);
				sensitivityActive = Button(4, GlobalAssets.sensitivityTouch, ref touchSensitivity);
				calibrationActive = Button(5, GlobalAssets.calibrateTouch, ref touchCalibration);
				newCalibration = calibration;
			}
			return false;
		}

		bool Button(int index, Texture2D texture, ref bool touch)
		{
			if (input == null)
				spriteBatch.Draw(texture, Buttons[index], touch ? Color.White : MedGray);
			return input != null && input.UpdateButton(Buttons[index], ref touch, ref wasTouching[index], ref clickIn[index]);
		}
	}
}
