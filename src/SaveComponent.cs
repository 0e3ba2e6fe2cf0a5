using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;
using GameKit;
using UIKit;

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

        // Every value above is kept in this one file.
        const string FileName = "save.xml";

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
            game.Components.Add(new SaveComponent(game));
            FirstLoad();
        }

        /// <summary>
        /// Load and save xml content
        /// </summary>
        private static void FirstLoad()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!storage.FileExists(FileName))
                {
                    Save();
                    return;
                }
                using (IsolatedStorageFileStream stream = storage.OpenFile(FileName, FileMode.Open))
                {
                    XElement save = XElement.Load(stream);
                    music = (bool)save.Element("music");
                    sfx = (bool)save.Element("sfx");
                    subjectNumber = (int)save.Element("subjectNumber");
                    stageTimes = save.Elements("stageTime").Select(e => (float)e).ToArray();
                    stageStars = save.Elements("stageStars").Select(e => (int)e).ToArray();
                    achievements = save.Elements("achievement").Select(e => (bool)e).ToArray();
                }
            }
        }

        private static void Save()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream stream = storage.CreateFile(FileName))
                new XElement("save",
                    new XElement("music", music),
                    new XElement("sfx", sfx),
                    new XElement("subjectNumber", subjectNumber),
                    stageTimes.Select(t => new XElement("stageTime", t)),
                    stageStars.Select(t => new XElement("stageStars", t)),
                    achievements.Select(a => new XElement("achievement", a))).Save(stream);
        }

        /// <summary>
        /// Saves the times of all stages
        /// </summary>
        public static void SaveStageTimes()
        {
            for (int i = 0; i < stageTimes.Length; i++)
                achievements[i] |= stageTimes[i] > 0;
            Save();
        }

        /// <summary>
        /// Saves the sound options to music and SFX
        /// </summary>
        public static void SaveSoundOptions()
        {
            Save();
        }

        /// <summary>
        /// Saves the subject number
        /// </summary>
        public static void SaveSubjectNumber()
        {
            Save();
        }

        /// <summary>
        /// Saves the achievements completion
        /// </summary>
        public static void SaveAchievements()
        {
            Save();
        }

        /// <summary>
        /// Notification when no internet is available
        /// </summary>
        public static void NoNetPopUp()
        {
            new UIAlertView("No connection", "This needs the internet.", null, "OK").Show();
        }

        /// <summary>
        /// Notification no internet for leaderboard
        /// </summary>
        public static void NoLeaderboardPopUp()
        {
            new UIAlertView("No connection", "The leaderboard needs the internet.", null, "OK").Show();
        }
        #endregion
    }
}
