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
	   public RenderTarget2D stageSelectTarget;

		public SingleControlScreen()
		{
		}

		/// <summary>
		/// Call after RootControl is set: the target is the root control's size.
		/// </summary>
		public override void LoadContent()
		{
			stageSelectTarget = new RenderTarget2D(ScreenManager.GraphicsDevice, (int)RootControl.Size.X, (int)RootControl.Size.Y);
		}

		public override void UnloadContent()
		{
			stageSelectTarget.Dispose();
		}
	

		/// <summary>
		/// Draws the control tree into stageSelectTarget, which clips it; the derived screen shows
		/// the target at RootControl.Position.
		/// </summary>
		public override void Draw(GameTime gameTime)
		{
			GraphicsDevice device = ScreenManager.GraphicsDevice;
			device.SetRenderTarget(stageSelectTarget);
			device.Clear(Color.Transparent);
			ScreenManager.SpriteBatch.Begin();
			RootControl.Draw(new DrawContext { SpriteBatch = ScreenManager.SpriteBatch, GameTime = gameTime });
			ScreenManager.SpriteBatch.End();
			device.SetRenderTarget(null);
		}

		public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
			RootControl.Update(gameTime);
		}

		public override void HandleInput(InputState input)
		{
			RootControl.HandleInput(input);
		}

	}
}
