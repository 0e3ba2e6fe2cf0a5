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
        Animation animation;
        int frameIndex;
        float time;
        /// <summary>
        /// Set by the Origin forms: backwards, or once whether the animation loops or not.
        /// </summary>
        bool reverse, once;

        /// <summary>
        /// Setting this public property allows us to change the animation frame index through
        /// game code instead of the main update, e.g for launching a player
        /// </summary>
        public int FrameIndex { set { frameIndex = value; } }

        /// <summary>
        /// Begins playing a specified animation from the beginning
        /// </summary>
        public void PlayAnimation(Animation animation) { PlayAnimation(animation, 0); }

        /// <summary>
        /// Begins playing a specified animation from a specified frame index
        /// </summary>
        public void PlayAnimation(Animation animation, int frameIndex) { Play(animation, frameIndex, false, false); }

        /// <summary>
        /// Animation plays through one cycle per call. Stops on last frame
        /// </summary>
        public void PlayAnimationOrigin(Animation animation) { Play(animation, 0, false, true); }

        /// <summary>
        /// Reverse animation plays through one cycle per call. Stops on last frame
        /// </summary>
        public void PlayReverseAnimationOrigin(Animation animation) { Play(animation, animation.FrameCount - 1, true, true); }

        void Play(Animation animation, int frameIndex, bool reverse, bool once)
        {
            if (this.animation == animation && this.reverse == reverse && this.once == once)
                return;
            this.animation = animation;
            this.frameIndex = frameIndex;
            this.reverse = reverse;
            this.once = once;
            time = 0;
        }

        /// <summary>
        /// Draws the current frame of the animated sequence
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, bool pauseAnim) { Draw(gameTime, spriteBatch, position, spriteEffects, Color.White, 1, 0, 1, pauseAnim); }
        /// <summary>
        /// Brightness and rotation are applied to the frame; pauseAnim stops frames advancing
        /// without hiding the sprite.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color, float brightness, float rotation, bool pauseAnim) { Draw(gameTime, spriteBatch, position, spriteEffects, color, brightness, rotation, 1, pauseAnim); }
        /// <summary>
        /// The scale overload has no pause flag, so frames keep advancing.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color, float brightness, float rotation, float scale) { Draw(gameTime, spriteBatch, position, spriteEffects, color, brightness, rotation, scale, false); }
        /// <summary>
        /// The overloads differ only in which tint, brightness, rotation and scale values they
        /// take.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects) { Draw(gameTime, spriteBatch, position, spriteEffects, Color.White, 1, 0, 1, false); }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float scale) { Draw(gameTime, spriteBatch, position, spriteEffects, Color.White, 1, 0, scale, false); }

        void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color, float brightness, float rotation, float scale, bool pauseAnim)
        {
            int count = animation.FrameCount, last = reverse ? 0 : count - 1, step = reverse ? -1 : 1;
            for (time += pauseAnim ? 0 : (float)gameTime.ElapsedGameTime.TotalSeconds; time > animation.FrameTime; time -= animation.FrameTime)
                frameIndex = animation.IsLooping && !once ? (frameIndex + step + count) % count : frameIndex == last ? last : frameIndex + step;
            Rectangle source = new Rectangle(animation.sourceX + frameIndex * animation.FrameWidth, animation.sourceY, animation.FrameWidth, animation.FrameHeight);
            color = new Color(color.ToVector4() * new Vector4(brightness, brightness, brightness, 1));
            spriteBatch.Draw(animation.Texture, position, source, color, rotation, new Vector2(animation.FrameWidth, animation.FrameHeight) / 2, scale, spriteEffects, 0);
        }
    }


}
