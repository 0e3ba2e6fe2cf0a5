using System;
using System.Collections.Generic;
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
        static AudioManager audioManager;
        static Random random = new Random();

        /// <summary>
        /// The loaded sounds by name, and the last instance played of each.
        /// </summary>
        static Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();
        static Dictionary<SoundEffect, SoundEffectInstance> instances = new Dictionary<SoundEffect, SoundEffectInstance>();

        static Song menuSong;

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
            audioManager = new AudioManager(game);
            game.Components.Add(audioManager);
        }

        /// <summary>
        /// Load media.
        /// </summary>
        protected override void LoadContent()
        {
            LoadSounds();
        }

        /// <summary>
        /// Loads the sounds
        /// </summary>
        public static void LoadSounds()
        {
            ContentManager content = audioManager.Game.Content;
            foreach (string name in new[] { "coin", "stamp", "newBest", "clickIn", "spring", "thwompLarge",
                "thwomp", "thwompMed", "beep", "laser", "death", "jump" })
                sounds[name] = content.Load<SoundEffect>("Sounds/" + name);
            menuSong = content.Load<Song>("Music/menuSong");

            // The player's own music is playing: ask before the game's replaces it.
            if (!MediaPlayer.GameHasControl)
            {
                UIAlertView alert = new UIAlertView("Music", "Stop your music to hear the game's?", null, "No", "Yes");
                alert.Clicked += OnAlertButtonClicked;
                alert.Show();
            }
            else
                PauseResumeMenuSong(true);
        }

        /// <summary>
        /// Handles the button pressed on an alert shown from the sound setup.
        /// </summary>
        static void OnAlertButtonClicked(object sender, UIButtonEventArgs e)
        {
            if (e.ButtonIndex == 0)
                TurnOffMusicRequest();
            else
                PauseResumeMenuSong(true);
        }
        #endregion

        #region Update and Frame
        /// <summary>
        /// Manages the frame
        /// </summary>
        /// <param name="gameTime">The game time</param>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a single sound
        /// </summary>
        /// <param name="sound">The sound effect to add</param>
        private static void AddSound(SoundEffect sound)
        {
            AddSound(sound, 0f);
        }

        /// <summary>
        /// Adds a sound with a given pitch
        /// </summary>
        /// <param name="sound">The sound effect to add</param>
        /// <param name="pitch">The pitch of the sound effect to add</param>
        private static void AddSound(SoundEffect sound, float pitch)
        {
            AddSound(sound, pitch, false);
        }

        /// <summary>
        /// Plays the sound when SFX are on, keeping its instance so it can be stopped or paused.
        /// </summary>
        private static void AddSound(SoundEffect sound, float pitch, bool looped)
        {
            if (!SaveComponent.sfx)
                return;
            SoundEffectInstance instance;
            if (instances.TryGetValue(sound, out instance) && instance.IsLooped)
                instance.Stop();
            instance = sound.CreateInstance();
            instance.Pitch = pitch;
            instance.IsLooped = looped;
            instances[sound] = instance;
            instance.Play();
        }

        /// <summary>
        /// Plays the coin sound
        /// </summary>
        public static void CoinSound()
        {
            PlaySound("coin");
        }

        /// <summary>
        /// Plays the stamp sound
        /// </summary>
        public static void StampSound()
        {
            PlaySound("stamp");
        }

        /// <summary>
        /// Plays the new best sound
        /// </summary>
        public static void NewBestSound()
        {
            PlaySound("newBest");
        }

        /// <summary>
        /// Plays the click in sound
        /// </summary>
        public static void ClickInSound()
        {
            PlaySound("clickIn");
        }

        /// <summary>
        /// Plays the spring sound
        /// </summary>
        public static void SpringSound()
        {
            PlaySound("spring");
        }

        /// <summary>
        /// Stops playing the spring sound
        /// </summary>
        public static void StopSpringSound()
        {
            StopSound("spring");
        }

        /// <summary>
        /// Plays the thwomp large sound
        /// </summary>
        public static void ThwompLargeSound()
        {
            PlaySound("thwompLarge");
        }

        /// <summary>
        /// Plays the thwomp sound
        /// </summary>
        public static void ThwompSound()
        {
            PlaySound("thwomp");
        }

        /// <summary>
        /// Plays the thwomp medium sound
        /// </summary>
        public static void ThwompMedSound()
        {
            PlaySound("thwompMed");
        }

        /// <summary>
        /// Plays a sound
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlaySound(string soundName)
        {
            AddSound(sounds[soundName]);
        }

        /// <summary>
        /// Plays a sound with a given pitch
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        /// <param name="pitch">The pitch to play the sound at</param>
        public static void PlaySoundWithPitch(string soundName, float pitch)
        {
            AddSound(sounds[soundName], pitch);
        }

        /// <summary>
        /// Plays a sound with a random pitch
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlayRandomPitchSound(string soundName)
        {
            AddSound(sounds[soundName], (float)random.NextDouble() * 0.4f - 0.2f);
        }

        /// <summary>
        /// Plays a sound until stopped
        /// </summary>
        /// <param name="soundName">The sound to play</param>
        public static void PlayLoopingSound(string soundName)
        {
            AddSound(sounds[soundName], 0f, true);
        }

        /// <summary>
        /// Stops a playing sound
        /// </summary>
        /// <param name="soundName">The sound to stop</param>
        public static void StopSound(string soundName)
        {
            SoundEffectInstance instance;
            if (instances.TryGetValue(sounds[soundName], out instance))
                instance.Stop();
        }

        /// <summary>
        /// Stops all playing sounds
        /// </summary>
        public static void StopSounds()
        {
            foreach (SoundEffectInstance instance in instances.Values)
                instance.Stop();
        }

        /// <summary>
        /// Pauses or resumes all playing sounds
        /// </summary>
        /// <param name="resumeSounds">True to resume sounds, false otherwise</param>
        public static void PauseResumeSounds(bool resumeSounds)
        {
            foreach (SoundEffectInstance instance in instances.Values)
            {
                if (resumeSounds && instance.State == SoundState.Paused)
                    instance.Resume();
                else if (!resumeSounds && instance.State == SoundState.Playing)
                    instance.Pause();
            }
        }

        /// <summary>
        /// Pauses or resumes all playing sounds for the menu
        /// </summary>
        /// <param name="resumeSounds">True to resume sounds, false otherwise</param>
        public static void PauseResumeMenuSong(bool resumeSounds)
        {
            if (!resumeSounds)
                MediaPlayer.Pause();
            else if (SaveComponent.music && MediaPlayer.State == MediaState.Paused)
                MediaPlayer.Resume();
            else if (SaveComponent.music && MediaPlayer.State == MediaState.Stopped)
            {
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(menuSong);
            }
        }

        /// <summary>
        /// Turns off music in code behind when music is not unlocked
        /// </summary>
        public static void TurnOffMusicRequest()
        {
            SaveComponent.music = false;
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
            if (disposing)
            {
                foreach (SoundEffectInstance instance in instances.Values)
                    instance.Dispose();
                instances.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
