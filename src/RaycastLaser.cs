using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using nkast.Aether.Physics2D;
using nkast.Aether.Physics2D.Dynamics;
using nkast.Aether.Physics2D.Dynamics.Contacts;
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
        /// Physics bodies and content are set up here and in LoadContent, before the first Update.
        /// </summary>
        public RaycastLaser(Level level, Vector2 position, World world, int type, bool isReverse)
        {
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
        }

        /// <summary>
        /// Update the laser entity.
        /// </summary>
        /// <param name="gameTime"></param>
        public void Update(GameTime gameTime)
        {
        }

        /// <summary>
        /// Rotates four beams and casts a ray along each.
        /// </summary>
        public void UpdateQuadRotatingLaser()
        {
        }
        public void UpdateDoubleRoatingLaser()
        {
        }
        /// <summary>
        /// Moves along the x axis, turning back at its limits.
        /// </summary>
        public void UpdateSingleMovingXLaser(GameTime gameTime, float elapsed)
        {
        }
        public void UpdateSingleMovingYLaser(GameTime gameTime, float elapsed)
        {
        }
        public void UpdateSingleStaticLaser(GameTime gameTime)
        {
        }
        /// <summary>
        /// Compares hit fractions to decide whether the player is the nearest object on a beam.
        /// </summary>
        public void IsPlayerClosestToRaycast()
        {
        }

        /// <summary>
        /// function to draw the laser entities.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// functions to draw the laser entities based on quad laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawQuadRotatingLaser(SpriteBatch spriteBatch)
        {
        }
        /// <summary>
        /// functions to draw the laser entities based on double laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawDoubleRotatingLaser(SpriteBatch spriteBatch)
        {
        }
        /// <summary>
        /// functions to draw the laser entities based on single moving laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawSingleMovingLaser(SpriteBatch spriteBatch)
        {
        }
        /// <summary>
        /// function to draw single static laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawSingleStaticLaser(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Function for updating the particle positions based on the position of the laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="baseSparkFast"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateParticles(ParticleEffect baseSpark, ParticleEffect baseSparkFast, ParticleEffect sparkEffect)
        {
        }

        /// <summary>
        /// update particles based in quad laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateQuadParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
        }

        /// <summary>
        /// Keeps the sparks on the two beam ends as they rotate.
        /// </summary>
        public void UpdateDoubleParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
        }

        /// <summary>
        /// function to update particle positions in logic for single moving laser.
        /// </summary>
        /// <param name="baseSpark"></param>
        /// <param name="sparkEffect"></param>
        public void UpdateSingleMovingParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
        }
        public void UpdateSingleStaticParticles(ParticleEffect baseSpark, ParticleEffect sparkEffect)
        {
        }

        /// <summary>
        /// function to draw the spheres at the end of lasers. for single static laser.
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void DrawBGBall(SpriteBatch spriteBatch)
        {
        }
        /// <summary>
        /// End spheres drawn per type.
        /// </summary>
        public void DrawQuadBalls(SpriteBatch spriteBatch)
        {
        }
        public void DrawDoubleBalls(SpriteBatch spriteBatch)
        {
        }
        public void DrawSingleBalls(SpriteBatch spriteBatch)
        {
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
        }
    }
}
