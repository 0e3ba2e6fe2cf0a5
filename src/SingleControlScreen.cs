/*
 * Screen base that owns a single root Control and runs the usual load, unload, update, input and
 * draw passes; LevelSelectScreen derives from it.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using OCD.Controls;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Renderers;
using ProjectMercury.Modifiers;
#endregion

namespace OCD
{
    public class SingleControlScreen : GameScreen
    {
	   /// <summary>
	   /// Protected, so derived screens can assign the control tree they want shown.
	   /// </summary>
	   protected Control RootControl;
	   /// <summary>
	   /// Public RenderTarget2D that other code can reach directly.
	   /// </summary>
	   public RenderTarget2D stageSelectTarget;

		public SingleControlScreen()
		{
		}

		public override void LoadContent()
		{
		}

		public override void UnloadContent()
		{
		}
	

		public override void Draw(GameTime gameTime)
		{

		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
		}

		public override void HandleInput(InputState input)
		{
		}

	}
}
