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
