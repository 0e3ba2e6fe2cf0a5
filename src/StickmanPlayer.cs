/*
 * A thin wrapper that passes StickmanAnimation play and draw calls to an AnimationPlayer, drawing
 * with brightness 1, rotation 0 and scale 1, with the animation never paused.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace OCD
{
    public struct StickmanPlayer
    {
        /// <summary>
        /// Held by value inside a struct, so each copy of a StickmanPlayer carries its own frame
        /// and timer.
        /// </summary>
        AnimationPlayer player;

        /// <summary>
        /// Animate current animation
        /// </summary>
        public void PlayAnimation(StickmanAnimation animation) { player.PlayAnimation(animation); }


        /// <summary>
        /// Animate current reverse animation
        /// </summary>
        public void PlayReverseAnimation(StickmanAnimation animation) { player.PlayReverseAnimationOrigin(animation); }

        /// <summary>
        /// Begins animation
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color) { player.Draw(gameTime, spriteBatch, position, spriteEffects, color, 1, 0, false); }
    }
}
