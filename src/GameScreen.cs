using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
	/// <summary>
	/// A layer of the game's display, such as a menu or the play screen. Screens transition on
	/// when added and off when exiting.
	/// </summary>
	public abstract class GameScreen
	{
		/// <summary>
		/// A popup leaves the screens below it drawn and does not make them transition off.
		/// </summary>
		public bool IsPopup { get; protected set; }

		public TimeSpan TransitionOnTime { get; protected set; } = TimeSpan.Zero;
		public TimeSpan TransitionOffTime { get; protected set; } = TimeSpan.Zero;

		/// <summary>
		/// Runs from 0 when fully on to 1 when fully off.
		/// </summary>
		public float TransitionPosition { get; protected set; } = 1;

		/// <summary>
		/// 1 when fully on, 0 when fully off.
		/// </summary>
		public float TransitionAlpha
		{
			get { return 1f - TransitionPosition; }
		}

		public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;

		/// <summary>
		/// Set while the screen transitions off to be removed, rather than to make room for
		/// another screen on top.
		/// </summary>
		public bool IsExiting { get; protected internal set; }

		public ScreenManager ScreenManager { get; internal set; }

		/// <summary>
		/// The player whose input the screen takes; null means any player.
		/// </summary>
		public PlayerIndex? ControllingPlayer { get; internal set; }

		public virtual void LoadContent() { }

		public virtual void UnloadContent() { }

		/// <summary>
		/// Runs the transition. Unlike HandleInput this is called whether or not the screen is
		/// on top.
		/// </summary>
		public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
		{
			if (IsExiting)
			{
				ScreenState = ScreenState.TransitionOff;
				if (!UpdateTransition(gameTime, TransitionOffTime, 1))
					ScreenManager.RemoveScreen(this);
			}
			else if (coveredByOtherScreen)
			{
				ScreenState = UpdateTransition(gameTime, TransitionOffTime, 1)
					? ScreenState.TransitionOff : ScreenState.Hidden;
			}
			else
			{
				ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1)
					? ScreenState.TransitionOn : ScreenState.Active;
			}
		}

		/// <summary>
		/// Moves the transition position; returns false once it has reached its end.
		/// </summary>
		bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
		{
			float transitionDelta = time == TimeSpan.Zero ? 1
				: (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);

			TransitionPosition += transitionDelta * direction;

			if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
			{
				TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Called only while the screen is on top.
		/// </summary>
		public virtual void HandleInput(InputState input) { }

		public virtual void Draw(GameTime gameTime) { }

		/// <summary>
		/// Starts drawing the screen into target, cleared to black.
		/// </summary>
		protected SpriteBatch BeginTarget(RenderTarget2D target)
		{
			ScreenManager.GraphicsDevice.SetRenderTarget(target);
			ScreenManager.GraphicsDevice.Clear(Color.Black);
			ScreenManager.SpriteBatch.Begin();
			return ScreenManager.SpriteBatch;
		}

		/// <summary>
		/// Ends drawing into target and draws it to the back buffer tinted color.
		/// </summary>
		protected void DrawTarget(RenderTarget2D target, Color color)
		{
			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
			spriteBatch.End();
			ScreenManager.GraphicsDevice.SetRenderTarget(null);
			spriteBatch.Begin();
			spriteBatch.Draw(target, Vector2.Zero, color);
			spriteBatch.End();
		}

		/// <summary>
		/// Transitions the screen off and removes it, honouring its TransitionOffTime.
		/// </summary>
		public void ExitScreen()
		{
			if (TransitionOffTime == TimeSpan.Zero)
				ScreenManager.RemoveScreen(this);
			else
				IsExiting = true;
		}
	}
}
