using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using UIKit;
using Foundation;

namespace OCD
{
    /// <summary>
    /// This class manages sound effects and music
    /// </summary>
    public class AudioManager : DrawableGameComponent
    {
        /// <summary>
        /// Private so instances are created only through Initialize.
        /// </summary>
        private AudioManager(Game game)
            : base(game)
        {
        }

        #region Intializers and Loaders
        /// <summary>
        /// Initialize the AudioManager Class
        /// </summary>
        /// <param name="game">Sets the global reference to the game</param>
        public static void Initialize(Game game)
        {
        }

        /// <summary>
        /// Load media.
        /// </summary>
        protected override void LoadContent()
        {

        }

        /// <summary>
        /// Loads the sounds
        /// </summary>
        public static void LoadSounds()
        {
        }

        /// <summary>
        /// Handles the button pressed on an alert shown from the sound setup.
        /// </summary>
        static void OnAlertButtonClicked(object senders, UIButtonEventArgs es) { }
        #endregion

        #region Update and Frame
        /// <summary>
        /// Manages the frame
        /// </summary>
        /// <param name="gameTime">The game time</param>
        public override void Update(GameTime gameTime)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a single sound
        /// </summary>
        /// <param name="sound">The sound effect to add</param>
        private static void AddSound(SoundEffect sound)
        {
        }

        /// <summary>
        /// Adds a sound with a given pitch
        /// </summary>
        /// <param name="sound">The sound effect to add</param>
        /// <param name="pitch">The pitch of the sound effect to add</param>
        private static void AddSound(SoundEffect sound, float pitch)
        {
        }

        /// <summary>
        /// Plays the coin sound
        /// </summary>
        public static void CoinSound()
        {
        }

        /// <summary>
        /// Plays the stamp sound
        /// </summary>
        public static void StampSound()
        {
        }

        /// <summary>
        /// Plays the new best sound
        /// </summary>
        public static void NewBestSound()
        {
        }

        /// <summary>
        /// Plays the click in sound
        /// </summary>
        public static void ClickInSound()
        {
        }

        /// <summary>
        /// Plays the spring sound
        /// </summary>
        public static void SpringSound()
        {
        }

        /// <summary>
        /// Stops playing the spring sound
        /// </summary>
        public static void StopSpringSound()
        {
        }

        /// <summary>
        /// Plays the thwomp large sound
        /// </summary>
        public static void ThwompLargeSound()
        {
        }

        /// <summary>
        /// Plays the thwomp sound
        /// </summary>
        public static void ThwompSound()
        {
        }

        /// <summary>
        /// Plays the thwomp medium sound
        /// </summary>
        public static void ThwompMedSound()
        {
        }

        /// <summary>
        /// Plays a sound
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlaySound(string soundName)
        {
        }

        /// <summary>
        /// Plays a sound with a given pitch
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        /// <param name="pitch">The pitch to play the sound at</param>
        public static void PlaySoundWithPitch(string soundName, float pitch)
        {
        }

        /// <summary>
        /// Plays a sound with a random pitch
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlayRandomPitchSound(string soundName)
        {
        }

        /// <summary>
        /// Plays a sound until stopped
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlayLoopingSound(string soundName)
        {
        }

        /// <summary>
        /// Stops a playing sound
        /// </summary>
        /// <param name="soundName">The sound to stop</param>
        public static void StopSound(string soundName)
        {
        }

        /// <summary>
        /// Stops all playing sounds
        /// </summary>
        public static void StopSounds()
        {
        }

        /// <summary>
        /// Pauses or resumes all playing sounds
        /// </summary>
        /// <param name="resumeSounds">True to resume sounds, false otherwise</param>
        public static void PauseResumeSounds(bool resumeSounds)
        {
        }

        /// <summary>
        /// Pauses or resumes all playing sounds for the menu
        /// </summary>
        /// <param name="resumeSounds">True to resume sounds, false otherwise</param>
        public static void PauseResumeMenuSong(bool resumeSounds)
        {
        }

        /// <summary>
        /// Turns off music in code behind when music is not unlocked
        /// </summary>
        public static void TurnOffMusicRequest()
        {
        }

        #endregion
        #region Dispose
        /// <summary>
        /// Clean up
        /// </summary>
        /// <param name="disposing">If true will also use code behing to clear all used objects
        /// </param>
        protected override void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
