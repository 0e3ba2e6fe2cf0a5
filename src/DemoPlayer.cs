/*
 * A scripted stickman that moves against one floor rectangle. Other code sets movement, isJumping,
 * isSpawning and GravityAcceleration; Update then runs ApplyPhysics and HandleCollisions and picks
 * one animation for the StickmanPlayer to show. LoadContent must run before the first Update,
 * because it fills the animations and the particle effect that a landing triggers. Draw and
 * DrawParticles only render the state that Update left.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using nkast.Aether.Physics2D;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;
using ProjectMercury.Renderers;

namespace OCD
{
    class DemoPlayer
    {
        //animations
        public StickmanAnimation idleAnimation;
        StickmanAnimation idleAnimation1;
        StickmanAnimation idleAnimation2;
        StickmanAnimation idleAnimation3;
        StickmanAnimation runTransitionAnimation;
        public StickmanAnimation jumpAscending;
        public StickmanAnimation jumpDescending;
        StickmanAnimation jumpPeak;
        StickmanAnimation exitAnimation;
        StickmanAnimation sprinting;
        public StickmanAnimation spawn;
        StickmanAnimation landingIdle;
        StickmanAnimation falling;
        StickmanAnimation runToIdle;

        public SpriteEffects flip = SpriteEffects.None;
        bool idling = false;

        //other
        public bool isSpawning = false;
        ParticleEffect playerEffect;

        /// <summary>
        /// Feet height from the previous step; a landing is detected when the feet cross floor.Top
        /// between this value and the current position.
        /// </summary>
        float previousBottom;

        Random rand = new Random();
        int randomIdle;

        /// <summary>
        /// Nothing in this class assigns it, so it stays 0 until another class sets it, and until
        /// then nothing falls.
        /// </summary>
        public float GravityAcceleration;

        Rectangle floor;
        Vector2 position, velocity;
        /// <summary>
        /// A struct held by value, so each call on it changes this field's own frame and timer.
        /// </summary>
        StickmanPlayer sprite;

        public Vector2 Position
        {
            get { return position; }
            set
            {
                position = value;
            }
        }

        public Vector2 Velocity
        {
            set
            {
                velocity = value;
            }
        }

        // Basic movement and physics constants.
        public const float MoveAcceleration = 6600.0f;
        public const float MaxRunSpeed = 520.0f;
        public const float GroundDragFactor = 0.85f;
        public const float AirDragFactor = 0.85f;
        public const float MaxJumpTime = 0.38f;
        public const float JumpLaunchVelocity = -5600.0f;
        public const float MaxFallSpeed = 1000.0f;
        public const float JumpControlPower = 0.14f;
        public const float MaxJumpSpeed = 4800.0f;
        public bool IsOnGround
        {
            get { return isOnGround; }
        }

        //whats the player doing?
        public bool isOnGround;
        public float movement;
        public bool isJumping;
        public bool wasJumping;
        public float jumpTime;
        public bool isRunning;
        public bool isWalking;
        public bool isIdle;
        public bool isAscending;
        public bool isDescending;
        public bool isPeakJump;
        public bool isLanding;
        public bool reachedExit;

        /// <summary>
        /// Constructors
        /// </summary>
        public DemoPlayer(Rectangle floor, Vector2 position)
        {
            this.floor = floor;
            Reset(position);
        }

        /// <summary>
        /// Load player animations
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            // Figure is read by index: 0 idle, 1 sprinting, 2 ascending, 3 descending, 4 spawn, 5
            // exit.
            StickmanAnimation[] figure = StickmanAnimation.Figure();
            idleAnimation = figure[0]; sprinting = figure[1]; jumpAscending = figure[2]; jumpDescending = figure[3];
            spawn = figure[4]; exitAnimation = figure[5];
            playerEffect = GameplayScreen.Effect(Color.LightGray, 10, 1, 250, new Vector2(0, -300));
            sprite.PlayAnimation(spawn);
        }

        public void Reset(Vector2 position)
        {
            this.position = position;
            velocity = Vector2.Zero;
            // Matching previousBottom to the new position keeps the landing test from seeing a
            // crossing that happened before the reset.
            previousBottom = position.Y;
            reachedExit = false;
        }

        public void UpdateParticles(GameTime gameTime)
        {
            playerEffect.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// Updates the player animations according to whats happening
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Spawning and exiting hold the body where it is, while the animation still updates.
            if (!isSpawning && !reachedExit)
                ApplyPhysics(gameTime);
            if (movement != 0)
                flip = movement < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            // The first match wins: spawn, then exit, then airborne (rising while velocity.Y is
            // negative, since y grows downward), then sprinting when there is input, else idle.
            sprite.PlayAnimation(isSpawning ? spawn : reachedExit ? exitAnimation : !isOnGround ? (velocity.Y < 0 ? jumpAscending : jumpDescending) : movement != 0 ? sprinting : idleAnimation);
        }

        /// <summary>
        /// Handles input, performs physics, and animates the player sprite.
        /// </summary>
        public void ApplyPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Drag is applied every step, on the ground and in the air: movement 1 at 1/60 s gives
            // (0 + 110) × 0.85 = 93.5, and the clamp keeps the result within ±520.
            velocity.X = MathHelper.Clamp((velocity.X + movement * MoveAcceleration * elapsed) * GroundDragFactor, -MaxRunSpeed, MaxRunSpeed);
            // Only downward speed is capped; a jump's upward speed is not.
            velocity.Y = Math.Min(velocity.Y + GravityAcceleration * elapsed, MaxFallSpeed);
            // A jump starts only on the ground and then continues while jumpTime is running.
            // jumpTime grows only when those checks pass, and it resets to 0 once MaxJumpTime is
            // passed or isJumping is false, so there is no relaunch before the next landing.
            // Launch speed fades with time: at jumpTime 0.019 the ratio is 0.05, and 0.05 raised
            // to 0.14 is about 0.657, giving about -1920; at MaxJumpTime the speed is 0.
            if (isJumping && (isOnGround || jumpTime > 0) && (jumpTime += elapsed) <= MaxJumpTime)
                velocity.Y = JumpLaunchVelocity * (1 - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
            else
                jumpTime = 0;
            position += velocity * elapsed;
            HandleCollisions();
        }

        void HandleCollisions()
        {
            bool wasOnGround = isOnGround;
            // The player is grounded only when the feet reach or rest on floor.Top from above
            // during this step and x lies within the floor's width; walking off an edge clears it.
            isOnGround = position.Y >= floor.Top && previousBottom <= floor.Top && floor.Contains(position.X, floor.Top);
            if (isOnGround)
            {
                position.Y = floor.Top;
                velocity.Y = 0;
                // The burst fires only on the step of landing, not while standing.
                if (!wasOnGround)
                    playerEffect.Trigger(position);
            }
            previousBottom = position.Y;
        }

        public void OnReachedExit()
        {
            reachedExit = true;
        }

        /// <summary>
        /// Draws the animated player.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Color transitionColor)
        {
            // Lifts the drawing 48 pixels, since position is the feet and AnimationPlayer draws
            // around the frame's centre.
            sprite.Draw(gameTime, spriteBatch, position - new Vector2(0, 48), flip, transitionColor);
        }

        /// <summary>
        /// Draws player particles
        /// </summary>
        public void DrawParticles(SpriteBatch spriteBatch, Matrix cameraTransform, Vector3 cameraPosition, SpriteBatchRenderer myRenderer)
        {
            // Renders the landing particles through the camera transform, so they line up with the
            // camera's view.
            myRenderer.RenderEffect(playerEffect, ref cameraTransform);
        }
    }

}
