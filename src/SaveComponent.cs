using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using GameKit;

namespace OCD
{
    /// <summary>
    /// Private constructor; only Initialize creates an instance, and all members are static.
    /// </summary>
    public class SaveComponent : GameComponent
    {
        /// <summary>
        /// Sound options, on by default.
        /// </summary>
        public static bool music = true, sfx = true;

        /// <summary>
        /// Best time in seconds per stage (0 while a stage is not complete) and its stars (0-3).
        /// </summary>
        public static float[] stageTimes = new float[8];
        public static int[] stageStars = new int[8];

        /// <summary>
        /// Counts the player's deaths over every game.
        /// </summary>
        public static int subjectNumber;

        /// <summary>
        /// One achievement per stage, earned when the stage is complete.
        /// </summary>
        public static bool[] achievements = new bool[8];

        private SaveComponent(Game game)
            : base(game)
        {
        }

        #region Methods
        /// <summary>
        /// Initialize SaveComponent
        /// </summary>
        /// <param name="game">Sets the global reference to the game</param>
        public static void Initialize(Game game)
        {
        }

        /// <summary>
        /// Load and save xml content
        /// </summary>
        private static void FirstLoad()
        {
        }

        /// <summary>
        /// Saves the times of all stages
        /// </summary>
        public static void SaveStageTimes()
        {
        }

        /// <summary>
        /// Saves the sound options to music and SFX
        /// </summary>
        public static void SaveSoundOptions()
        {
        }

        /// <summary>
        /// Saves the subject number
        /// </summary>
        public static void SaveSubjectNumber()
        {
        }

        /// <summary>
        /// Saves the achievements completion
        /// </summary>
        public static void SaveAchievements()
        {
        }

        /// <summary>
        /// Notification when no internet is available
        /// </summary>
        public static void NoNetPopUp()
        {
        }

        /// <summary>
        /// Notification no internet for leaderboard
        /// </summary>
        public static void NoLeaderboardPopUp()
        {
        }
        #endregion
    }
}
