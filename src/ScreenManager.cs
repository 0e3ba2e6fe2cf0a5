using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;

using FarseerPhysics.DebugViews;

using GameKit;
using Foundation;

namespace OCD
{
    /// <summary>
    /// Transition stage of a screen; Hidden screens are neither updated nor drawn.
    /// </summary>
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    /// <summary>
    /// Holds the screen stack, updating and drawing each screen and passing input to the top one.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        public ScreenManager(Game game)
            : base(game)
        {
        }

        /// <summary>
        /// When set, Update lists the active screens for debugging.
        /// </summary>
        public bool TraceEnabled
        {
            set { }
        }

        public override void Initialize()
        {
        }

        protected override void LoadContent()
        {
        }

        protected override void UnloadContent()
        {
        }

        public override void Update(GameTime gameTime)
        {

        }

        /// <summary>
        /// Writes the names of the current screens.
        /// </summary>
        void TraceScreens()
        {
        }

        public override void Draw(GameTime gameTime)
        {
        }

        /// <summary>
        /// controllingPlayer may be null, meaning input from any player is taken.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
        }

        public void RemoveScreen(GameScreen screen)
        {
        }

        /// <summary>
        /// alpha runs from 0 to 1, from clear to solid black.
        /// </summary>
        public void FadeBackBufferToBlack(float alpha)
        {
        }

        /// <summary>
        /// Stores the screen stack in isolated storage so it can be restored.
        /// </summary>
        public void SerializeState()
        {
        }

        /// <summary>
        /// Deletes state files already saved.
        /// </summary>
        private void DeleteState(IsolatedStorageFile storage)
        {
        }

        /// <summary>
        /// Shows a notice for an achievement once GameKit has it.
        /// </summary>
        public void AchievementNotification(GKAchievement achievement)
        {
        }

        static void OnAchievementReported(NSError error) { }

        /// <summary>
        /// Loads reported achievements from GameKit before the game checks for new ones.
        /// </summary>
        public void CheckAchievements()
        {
        }

        void OnAchievementsLoaded(GKAchievement[] achivements, NSError error) { }
    }
}
