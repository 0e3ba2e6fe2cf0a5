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
    /// <summary>
    /// Drives the stick figure in the demo, holding its animations, movement flags and tuning
    /// constants for the physics step.
    /// </summary>
    class DemoPlayer
    {
        //animations
        public StickmanAnimation idleAnimation;
        /// <summary>
        /// Alternate idle animations; randomIdle picks which one plays.
        /// </summary>
        StickmanAnimation idleAnimation1;
        StickmanAnimation idleAnimation2;
        StickmanAnimation idleAnimation3;
        /// <summary>
        /// Played between idle and full running.
        /// </summary>
        StickmanAnimation runTransitionAnimation;
        public StickmanAnimation jumpAscending;
        public StickmanAnimation jumpDescending;
        /// <summary>
        /// Shown between the ascending and descending jump frames.
        /// </summary>
        StickmanAnimation jumpPeak;
        StickmanAnimation exitAnimation;
        StickmanAnimation sprinting;
        public StickmanAnimation spawn;
        StickmanAnimation landingIdle;
        StickmanAnimation falling;
        StickmanAnimation runtoIdle;

        /// <summary>
        /// Mirrors the sprite horizontally so one sheet serves both facing directions.
        /// </summary>
        public SpriteEffects flip = SpriteEffects.None;
        bool idling = false;

        //other
        public bool isSpawning = false;
        ParticleEffect playerEffect;

        /// <summary>
        /// Bottom edge from the previous step, kept so collision handling can compare it with the
        /// current one.
        /// </summary>
        float previousBottom;

        /// <summary>
        /// One shared generator, so a new seed is not taken each time an idle variant is chosen.
        /// </summary>
        Random rand = new Random();
        int randomIdle;

        /// <summary>
        /// Set from outside rather than held as a constant, so the fall rate can change per
        /// instance.
        /// </summary>
        public float GravityAcceleration;

        Rectangle floor;
        Vector2 position, velocity;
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
            get { return velocity; }
            set
            {
                velocity = value;
            }
        }

        // Basic movement and physics constants.
        public const float MoveAcceleration = 6600.0f;
        /// <summary>
        /// Caps horizontal speed however long MoveAcceleration has been applied.
        /// </summary>
        public const float MaxRunSpeed = 520.0f;
        /// <summary>
        /// Multiplied into horizontal velocity, so each step keeps 85 percent of it.
        /// </summary>
        public const float GroundDragFactor = 0.85f;
        /// <summary>
        /// Same value as ground drag, so air control matches ground control.
        /// </summary>
        public const float AirDragFactor = 0.85f;
        /// <summary>
        /// Jump holds longer than this in seconds give no further lift.
        /// </summary>
        public const float MaxJumpTime = 0.38f;
        /// <summary>
        /// Negative because screen y grows downward, so this pushes the figure up.
        /// </summary>
        public const float JumpLaunchVelocity = -5600.0f;
        public const float MaxFallSpeed = 1000.0f;
        /// <summary>
        /// Exponent shaping the jump curve over jumpTime.
        /// </summary>
        public const float JumpControlPower = 0.14f;
        public const float MaxJumpSpeed = 4800.0f;
        /// <summary>
        /// Read-only view of ground contact for callers.
        /// </summary>
        public bool IsOnGround
        {
            get { return isOnGround; }
        }

        //whats the player doing?
        public bool isOnGround;
        /// <summary>
        /// Horizontal input for this step; its sign gives the direction.
        /// </summary>
        public float movement;
        public bool isJumping;
        public bool wasJumping;
        /// <summary>
        /// Seconds since the jump began, compared with MaxJumpTime.
        /// </summary>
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
        /// A burst of fading particles: the player's rising dust and the demo's falling coin bling.
        /// </summary>
        public static ParticleEffect Burst(Color colour, float speed, float gravity)
        {
            return new ParticleEffect { new CircleEmitter { Radius = 8, Radiate = true, Budget = 100, Term = 0.6f, ReleaseQuantity = 12,
                ReleaseSpeedMin = speed / 2, ReleaseSpeedMax = speed, ReleaseColour = colour.ToVector3(), ParticleTexture = GlobalAssets.particle001,
                Modifiers = { new OpacityModifier(), new LinearGravityModifier { Gravity = new Vector2(0, gravity) } } } };
        }

        /// <summary>
        /// Load player animations
        /// </summary>
        public void LoadContent(ContentManager content)
        {
            Func<int, int, int, bool, StickmanAnimation> sheet = (row, first, count, loop) => new StickmanAnimation(GlobalAssets.stickManSpriteSheet, row, first, count, 0.06f, loop);
            idleAnimation = sheet(0, 0, 16, true);
            idleAnimation1 = sheet(1, 0, 8, true);
            idleAnimation2 = sheet(1, 8, 8, true);
            idleAnimation3 = sheet(2, 0, 8, true);
            runTransitionAnimation = sheet(2, 8, 4, false);
            runtoIdle = sheet(2, 12, 4, false);
            sprinting = sheet(3, 0, 16, true);
            jumpAscending = sheet(4, 0, 4, false);
            jumpPeak = sheet(4, 4, 4, false);
            jumpDescending = sheet(4, 8, 4, false);
            landingIdle = sheet(4, 12, 4, false);
            falling = sheet(5, 0, 4, true);
            spawn = new StickmanAnimation(GlobalAssets.stickManSpawnSheet, 0, 0, 16, 0.05f, false);
            exitAnimation = new StickmanAnimation(GlobalAssets.stickManExitSheet, 0, 0, 16, 0.05f, false);
            playerEffect = Burst(Color.LightGray, 60, -300);
            sprite.PlayAnimation(spawn);
        }

        /// <summary>
        /// Returns the figure to a start position for another demo run.
        /// </summary>
        public void Reset(Vector2 position)
        {
            this.position = position;
            velocity = Vector2.Zero;
            previousBottom = position.Y + 48;
            isSpawning = true;
            reachedExit = idling = false;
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
            if (isSpawning || reachedExit)
            {
                sprite.PlayAnimation(isSpawning ? spawn : exitAnimation);
                return;
            }
            ApplyPhysics(gameTime);
            if (movement != 0)
                flip = movement < 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;
            isRunning = isOnGround && movement != 0;
            isIdle = isOnGround && movement == 0 && Math.Abs(velocity.X) < 20;
            isLanding &= isOnGround && movement == 0;
            idling &= isIdle && !isLanding;
            if (!isOnGround)
                sprite.PlayAnimation(velocity.Y < -150 ? jumpAscending : velocity.Y < 150 ? jumpPeak : velocity.Y < MaxFallSpeed ? jumpDescending : falling);
            else if (isRunning)
                sprite.PlayAnimation(Math.Abs(velocity.X) < MaxRunSpeed / 2 ? runTransitionAnimation : sprinting);
            else if (isLanding || !isIdle)
                sprite.PlayAnimation(isLanding ? landingIdle : runtoIdle);
            else if (!idling)
            {
                idling = true;
                randomIdle = rand.Next(4);
                sprite.PlayAnimation(new[] { idleAnimation, idleAnimation1, idleAnimation2, idleAnimation3 }[randomIdle]);
            }
        }

        /// <summary>
        /// Handles input, performs physics, and animates the player sprite.
        /// </summary>
        public void ApplyPhysics(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            velocity.X = MathHelper.Clamp((velocity.X + movement * MoveAcceleration * elapsed) * (isOnGround ? GroundDragFactor : AirDragFactor), -MaxRunSpeed, MaxRunSpeed);
            velocity.Y = MathHelper.Clamp(velocity.Y + GravityAcceleration * elapsed, -MaxJumpSpeed, MaxFallSpeed);
            // A jump starts from the ground and lifts less the longer it is held, up to MaxJumpTime.
            if (isJumping && (!wasJumping && isOnGround || jumpTime > 0))
                jumpTime += elapsed;
            if (isJumping && jumpTime > 0 && jumpTime <= MaxJumpTime)
                velocity.Y = JumpLaunchVelocity * (1 - (float)Math.Pow(jumpTime / MaxJumpTime, JumpControlPower));
            else
                jumpTime = 0;
            wasJumping = isJumping;
            position += velocity * elapsed;
            HandleCollisions();
        }

        /// <summary>
        /// Resolves overlap with the floor and updates ground contact.
        /// </summary>
        void HandleCollisions()
        {
            bool wasOnGround = isOnGround;
            isOnGround = position.Y + 48 >= floor.Top && previousBottom <= floor.Top && position.X >= floor.Left && position.X <= floor.Right;
            if (isOnGround)
            {
                position.Y = floor.Top - 48;
                velocity.Y = 0;
                if (!wasOnGround)
                {
                    isLanding = true;
                    playerEffect.Trigger(new Vector2(position.X, floor.Top));
                }
            }
            previousBottom = position.Y + 48;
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
            sprite.Draw(gameTime, spriteBatch, position, flip, transitionColor);
        }

        /// <summary>
        /// Draws player particles
        /// </summary>
        public void DrawParticles(SpriteBatch spriteBatch, Matrix cameraTransform, Vector3 cameraPosition, SpriteBatchRenderer myRenderer)
        {
            myRenderer.RenderEffect(playerEffect, ref cameraTransform);
        }
    }

}
