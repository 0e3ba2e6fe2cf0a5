using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using nkast.Aether.Physics2D.Dynamics;
using ProjectMercury;
using ProjectMercury.Emitters;
using ProjectMercury.Modifiers;
using ProjectMercury.Renderers;

namespace OCD
{
    /// <summary>
    /// The values are signs, so casting to int gives -1 or 1 to scale movement.
    /// </summary>
    enum FaceDirection
    {
        Left = -1,
        Right = 1,
    }

    /// <summary>
    /// Level entity that creates a laser.
    /// </summary>
    class RaycastLaser
    {
        //reference to level
        Level level;

        /// <summary>
        /// Current rotation in radians for the rotating types.
        /// </summary>
        float angle;
        FaceDirection direction;

        /// <summary>
        /// Movement speed for the moving types, scaled by elapsed time.
        /// </summary>
        const float MoveSpeed = 85f;


        /// <summary>
        /// Physics world whose ray casts find what each beam hits.
        /// </summary>
        World world;

        /// <summary>
        /// One flag per beam records whether the player was the nearest hit on that ray; quad uses
        /// four, double two.
        /// </summary>
        bool laser1HitClosest = false; //condition to set if laser 1 is hit by player
        bool laser2HitClosest = false; //condition to set if laser 2 is hit by player
        bool laser3HitClosest = false; //condition to set if laser 3 is hit by player
        bool laser4HitClosest = false; //condition to set if laser 4 is hit by player
        public bool hitPlayer = false; //condition to set if laser is hit by player
        /// <summary>
        /// Hit fraction along the ray where the player was struck, between 0 at the start and 1 at
        /// the end.
        /// </summary>
        float playerFraction = 0f; // where did it collide with

        /// <summary>
        /// Nearest hit fraction on the latest ray, used to cut the drawn beam short.
        /// </summary>
        float fraction = 0f; //variable to hold where it collided

        /// <summary>
        /// Toggles the beam.
        /// </summary>
        bool isOn = true;

        /// <summary>
        /// Chooses which update, draw and particle routines run.
        /// </summary>
        int type;
        /// <summary>
        /// Reverses the rotation or movement.
        /// </summary>
        bool isReverse;

        /// <summary>
        /// Tag compared with hit bodies to tell the player apart from level geometry.
        /// </summary>
        string playerString;

        /// <summary>
        /// Centre; beam count; where each beam ends; the beam being cast.
        /// </summary>
        Vector2 position;
        int beams, beam;
        Vector2[] ends = new Vector2[4];

        /// <summary>
        /// Physics bodies and content are set up here and in LoadContent, before the first Update.
        /// </summary>
        public RaycastLaser(Level level, Vector2 position, World world, int type, bool isReverse)
        {
            this.level = level;
            this.position = position;
            this.world = world;
            this.type = type;
            this.isReverse = isReverse;
            direction = isReverse ? FaceDirection.Left : FaceDirection.Right;
            beams = type == 0 ? 4 : type == 1 ? 2 : 1;
            // Beams point down; moving on y, to the right; a reversed static one, up.
            angle = type == 3 ? 0 : (type == 4 && isReverse ? -1 : 1) * MathHelper.PiOver2;
        }

        public Level Level { get { return level; } }

        /// <summary>
        /// Write-only; the laser sets its own direction as it moves.
        /// </summary>
        public FaceDirection Direction
        {
            set { direction = value; }
        }

        public void LoadContent()
        {
            playerString = "player";
        }

        /// <summary>
        /// Update the laser entity.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            switch (type)
            {
                case 0: UpdateQuadRotatingLaser(); break;
                case 1: UpdateDoubleRoatingLaser(); break;
                case 2: UpdateSingleMovingXLaser(gameTime, elapsed); break;
                case 3: UpdateSingleMovingYLaser(gameTime, elapsed); break;
                default: UpdateSingleStaticLaser(gameTime); break;
            }
            Hazard.Kill(level, isOn && hitPlayer);
        }

        /// <summary>
        /// Rotates four beams and casts a ray along each.
        /// </summary>
        public void UpdateQuadRotatingLaser()
        {
            angle += isReverse ? -0.01f : 0.01f;
            Cast();
        }
        public void UpdateDoubleRoatingLaser()
        {
            UpdateQuadRotatingLaser();
        }
        /// <summary>
        /// Moves along the x axis, turning back at its limits.
        /// </summary>
        public void UpdateSingleMovingXLaser(GameTime gameTime, float elapsed)
        {
            Move(Vector2.UnitX, elapsed);
            Cast();
        }
        public void UpdateSingleMovingYLaser(GameTime gameTime, float elapsed)
        {
            Move(Vector2.UnitY, elapsed);
            Cast();
        }
        public void UpdateSingleStaticLaser(GameTime gameTime)
        {
            Cast();
        }
        /// <summary>
        /// Compares hit fractions to decide whether the player is the nearest object on a beam.
        /// </summary>
        public void IsPlayerClosestToRaycast()
        {
            bool closest = playerFraction <= fraction;
            switch (beam)
            {
                case 0: laser1HitClosest = closest; break;
                case 1: laser2HitClosest = closest; break;
                case 2: laser3HitClosest = closest; break;
                default: laser4HitClosest = closest; break;
            }
            hitPlayer = laser1HitClosest || laser2HitClosest || laser3HitClosest || laser4HitClosest;
        }

        void Move(Vector2 axis, float elapsed)
        {
            Vector2 step = axis * (int)direction * MoveSpeed * elapsed;
            if (Hazard.Blocked(level, position + step + axis * (int)direction * Tile.Width / 2))
                direction = (FaceDirection)(-(int)direction);
            else
                position += step;
        }

        /// <summary>
        /// Casts the beams, spread evenly from angle; each ends at its nearest hit.
        /// </summary>
        void Cast()
        {
            for (beam = 0; beam < beams; beam++)
            {
                float a = angle + beam * MathHelper.TwoPi / beams;
                Vector2 end = position + new Vector2((float)Math.Cos(a), (float)Math.Sin(a)) * 1400;
                fraction = 1;
                playerFraction = 2;
                world.RayCast((fixture, point, normal, f) =>
                {
                    if (Equals(fixture.Body.Tag, playerString))
                        playerFraction = f;
                    fraction = Math.Min(fraction, f);
                    return 1;
                }, position, end);
                ends[beam] = Vector2.Lerp(position, end, fraction);
                IsPlayerClosestToRaycast();
            }
        }

        /// <summary>
        /// function to draw the laser entities.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            switch (type)
            {
                case 0: DrawQuadRotatingLaser(spriteBatch); break;
                case 1: DrawDoubleRotatingLaser(spriteBatch); break;
                case 4: DrawSingleStaticLaser(spriteBatch); break;
                default: DrawSingleMovingLaser(spriteBatch); break;
            }
        }

        /// <summary>
        /// functions to draw the laser entities based on quad laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawQuadRotatingLaser(SpriteBatch spriteBatch)
        {
            DrawQuadBalls(spriteBatch);
        }
        /// <summary>
        /// functions to draw the laser entities based on double laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawDoubleRotatingLaser(SpriteBatch spriteBatch)
        {
            DrawDoubleBalls(spriteBatch);
        }
        /// <summary>
        /// functions to draw the laser entities based on single moving laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawSingleMovingLaser(SpriteBatch spriteBatch)
        {
            DrawSingleBalls(spriteBatch);
        }
        /// <summary>
        /// function to draw single static laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawSingleStaticLaser(SpriteBatch spriteBatch)
        {
            DrawSingleBalls(spriteBatch);
        }

        /// <summary>
        /// Function for updating the particle positions based on the position of the laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="baseSparkFast"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateParticles(ParticleEffect baseSpark, ParticleEffect baseSparkFast, ParticleEffect sparkEffect)
        {
            switch (type)
            {
                case 0: UpdateQuadParticles(baseSparkFast, sparkEffect); break;
                case 1: UpdateDoubleParticles(baseSparkFast, sparkEffect); break;
                case 4: UpdateSingleStaticParticles(baseSpark, sparkEffect); break;
                default: UpdateSingleMovingParticles(baseSpark, sparkEffect); break;
            }
        }

        /// <summary>
        /// update particles based in quad laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateQuadParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
            Sparks(baseSpark, sparkEffect);
        }

        /// <summary>
        /// Keeps the sparks on the two beam ends as they rotate.
        /// </summary>
        public void UpdateDoubleParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
            Sparks(baseSpark, sparkEffect);
        }

        /// <summary>
        /// function to update particle positions in logic for single moving laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateSingleMovingParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
            Sparks(baseSpark, sparkEffect);
        }
        public void UpdateSingleStaticParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
            Sparks(baseSpark, sparkEffect);
        }

        /// <summary>
        /// function to draw the spheres at the end of lasers. for single static laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawBGBall(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(GlobalAssets.particle001, position, null, Color.DarkRed, 0, new Vector2(8), 2.5f, SpriteEffects.None, 0);
        }
        /// <summary>
        /// End spheres drawn per type.
        /// </summary>
        public void DrawQuadBalls(SpriteBatch spriteBatch)
        {
            DrawBalls(spriteBatch);
        }
        public void DrawDoubleBalls(SpriteBatch spriteBatch)
        {
            DrawBalls(spriteBatch);
        }
        public void DrawSingleBalls(SpriteBatch spriteBatch)
        {
            DrawBalls(spriteBatch);
        }

        void DrawBalls(SpriteBatch spriteBatch)
        {
            DrawBGBall(spriteBatch);
            for (int i = 0; i < beams; i++)
            {
                DrawLine(spriteBatch, position, ends[i], Color.Red, 4);
                spriteBatch.Draw(GlobalAssets.particle001, ends[i], null, Color.OrangeRed, 0, new Vector2(8), 1, SpriteEffects.None, 0);
            }
        }

        void Sparks(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
            baseSpark.Trigger(position);
            for (int i = 0; i < beams; i++)
                sparkEffect.Trigger(ends[i]);
        }

        /// <summary>
        /// function to draw the laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        /// <param name="color"></param>
        /// <param name="width"></param>
        public void DrawLine(SpriteBatch spriteBatch, Vector2 begin, Vector2 end, Color color, int width)
        {
            Vector2 line = end - begin;
            spriteBatch.Draw(GlobalAssets.blank, begin, null, color, (float)Math.Atan2(line.Y, line.X), new Vector2(0, 0.5f), new Vector2(line.Length(), width), SpriteEffects.None, 0);
        }
    }
}
