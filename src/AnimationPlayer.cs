using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// A struct, so copies move independently; keep it in a field and change it in place.
    /// </summary>
    struct AnimationPlayer
    {
        /// <summary>
        /// Setting this public property allows us to change the animation frame index through
        /// game code instead of the main update, e.g for launching a player
        /// </summary>
        public int FrameIndex { set { } }

        /// <summary>
        /// Begins playing a specified animation from the beginning
        /// </summary>
        public void PlayAnimation(Animation animation) { }

        /// <summary>
        /// Begins playing a specified animation from a specified frame index
        /// </summary>
        public void PlayAnimation(Animation animation, int frameIndex) { }

        /// <summary>
        /// Animation plays through one cycle per call. Stops on last frame
        /// </summary>
        public void PlayAnimationOrigin(Animation animation) { }

        /// <summary>
        /// Reverse animation plays through one cycle per call. Stops on last frame
        /// </summary>
        public void PlayReverseAnimationOrigin(Animation animation) { }

        /// <summary>
        /// Draws the current frame of the animated sequence
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, bool pauseAnim) { }
        /// <summary>
        /// Brightness and rotation are applied to the frame; pauseAnim stops frames advancing
        /// without hiding the sprite.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color, float brightness, float rotation, bool pauseAnim) { }
        /// <summary>
        /// The scale overload has no pause flag, so frames keep advancing.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color, float brightness, float rotation, float scale) { }
        /// <summary>
        /// The overloads differ only in which tint, brightness, rotation and scale values they
        /// take.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects) { }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float scale) { }
    }


}
