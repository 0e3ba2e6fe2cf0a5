/*
 * Keeps a stack of GameScreens, bottom first, and runs them as a drawable component. Update walks
 * the stack top-down, so the topmost active screen alone gets input and screens under a non-popup
 * are told they are covered; Draw paints bottom-up. AddScreen and RemoveScreen load or unload
 * content only after Initialize, because LoadContent covers screens added earlier. The class also
 * saves the stack's type names and reports SaveComponent achievements to GameKit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

using nkast.Aether.Physics2D.Diagnostics;

using GameKit;
using Foundation;

namespace OCD
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    public class ScreenManager : DrawableGameComponent
    {
        List<GameScreen> screens = new List<GameScreen>();
        /// <summary>
        /// A scratch list reused on each Update, so screens added or removed during the loop don't
        /// change which screens are visited.
        /// </summary>
        List<GameScreen> screensToUpdate = new List<GameScreen>();

        InputState input = new InputState();

        bool isInitialized;
        bool traceEnabled;

        /// <summary>
        /// Shared by every screen, so they need not make their own.
        /// </summary>
        public SpriteBatch SpriteBatch { get; private set; }

        const string StateDirectory = "ScreenManager";
        const string StateFile = StateDirectory + "/ScreenList.dat";

        public ScreenManager(Game game)
            : base(game)
        {
        }

        public bool TraceEnabled
        {
            set { traceEnabled = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // base.Initialize runs LoadContent before this flag is set, so screens added until
            // then load there once, and later ones load in AddScreen.
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            // The shared batch and the GlobalAssets loaded by LoadContent are ready before any
            // screen's LoadContent runs.
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            GlobalAssets.LoadContent(Game.Content);

            foreach (GameScreen screen in screens)
                screen.LoadContent();
        }

        protected override void UnloadContent()
        {
            foreach (GameScreen screen in screens)
                screen.UnloadContent();
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // Screens may add or remove screens while they update, so walk a copy.
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);

            // While the game window is inactive, no screen gets input, though every screen still
            // updates.
            bool otherScreenHasFocus = !Game.IsActive;
            bool coveredByOtherScreen = false;

            while (screensToUpdate.Count > 0)
            {
                // Taking from the end visits the topmost screen first.
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    // The first screen met gets the input; those under it are told another has focus.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }

                    // A popup leaves the screens below it uncovered; once a non-popup active
                    // screen is met, every lower screen is told it is covered.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            if (traceEnabled)
                TraceScreens();
        }

        void TraceScreens()
        {
            List<string> screenNames = new List<string>();
            foreach (GameScreen screen in screens)
                screenNames.Add(screen.GetType().Name);
            Console.WriteLine(string.Join(", ", screenNames.ToArray()));
        }

        public override void Draw(GameTime gameTime)
        {
            // Bottom first, so the top screen is drawn last, over the others.
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
            }
        }

        /// <summary>
        /// A copy of the stack, bottom screen first.
        /// </summary>
        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
                screen.LoadContent();

            // A screen added during Update is not in the copy, so it first updates on the next
            // frame.
            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
                screen.UnloadContent();

            screens.Remove(screen);
            // Also dropped from the copy, so a screen removed mid-Update is not updated later in
            // the same pass.
            screensToUpdate.Remove(screen);
        }

        public void FadeBackBufferToBlack(float alpha)
        {
            // Runs its own Begin and End, so call it while SpriteBatch is not already begun; an
            // alpha of 0.5 lays half-transparent black over the whole screen.
            SpriteBatch.Begin();
            SpriteBatch.Draw(GlobalAssets.blank, new Rectangle(0, 0, Game1.ScreenWidth, Game1.ScreenHeight), Color.Black * alpha);
            SpriteBatch.End();
        }

        public void SerializeState()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Any old state file is deleted first; a missing directory is created.
                if (storage.DirectoryExists(StateDirectory))
                    DeleteState(storage);
                else
                    storage.CreateDirectory(StateDirectory);

                using (IsolatedStorageFileStream stream = storage.CreateFile(StateFile))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // Writes one length-prefixed string per screen, bottom first, holding its full
                    // type name so the type can be found again by name.
                    foreach (GameScreen screen in screens)
                        writer.Write(screen.GetType().AssemblyQualifiedName);
                }
            }
        }

        private void DeleteState(IsolatedStorageFile storage)
        {
            // GetFileNames returns bare names, so the directory is added back before each delete.
            foreach (string file in storage.GetFileNames(StateDirectory + "/*"))
                storage.DeleteFile(Path.Combine(StateDirectory, file));
        }

        public void AchievementNotification(GKAchievement achievement)
        {
            achievement.PercentComplete = 100;
            achievement.ShowsCompletionBanner = true;
            // Reporting completes later in OnAchievementReported, where an error is only written
            // to the console.
            achievement.ReportAchievement(OnAchievementReported);
        }

        static void OnAchievementReported(NSError error)
        {
            if (error != null)
                Console.WriteLine(error.LocalizedDescription);
        }

        public void CheckAchievements()
        {
            // The result arrives later in OnAchievementsLoaded; nothing is reported if loading
            // fails.
            GKAchievement.LoadAchievements(OnAchievementsLoaded);
        }

        /// <summary>
        /// Reports each achievement earned in SaveComponent (one a stage, "stage1" to "stage8")
        /// that GameKit does not have yet.
        /// </summary>
        void OnAchievementsLoaded(GKAchievement[] achivements, NSError error)
        {
            if (error != null)
                return;
            for (int i = 0; i < SaveComponent.achievements.Length; i++)
            {
                // Index i maps to "stage" plus i + 1, so index 0 is "stage1".
                string identifier = "stage" + (i + 1);
                // Only earned achievements that GameKit did not return are sent, so a stage
                // already reported is not sent again.
                if (SaveComponent.achievements[i] && !Array.Exists(achivements, a => a.Identifier == identifier))
                    AchievementNotification(new GKAchievement(identifier));
            }
        }
    }
}
