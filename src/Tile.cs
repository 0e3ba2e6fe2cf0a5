using System.Linq;
using nkast.Aether.Physics2D.Common;
using nkast.Aether.Physics2D.Dynamics;
using Microsoft.Xna.Framework;

namespace OCD
{
   /// <summary>
    /// A level tile.
    /// </summary>
    public struct Tile
    {
        public const int Width = 64;
        public const int Height = 64;
        public static readonly Vector2 Size;

        public TileCollision Collision;
        /// <summary>
        /// The part of GlobalAssets.tileSheet drawn; empty for nothing.
        /// </summary>
        public Rectangle Source;
        public Body Body;

        /// <summary>
        /// Sets up shared tile data before any tile exists.
        /// </summary>
        static Tile()
        {
            Size = new Vector2(Width, Height);
        }

        /// <summary>
        /// Tile with no physics body, drawn only.
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle) {
            Collision = collision;
            Source = sourceRectangle;
        }
        /// <summary>
        /// Constructor for tile class to be used with farseer Physics
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle, World world, Rectangle position, int physicsType) {
            Collision = collision;
            Source = sourceRectangle;
            Vector2 centre = position.Center.ToVector2(), half = Size / 2;
            if (physicsType == 0)
                Body = world.CreateRectangle(Width, Height, 1, centre, 0, BodyType.Static);
            else
            {
                Vertices vertices = new Vertices { half, new Vector2(-half.X, half.Y) };
                for (int x = 0; x < 2; x++)
                    if (RampHeight(collision, x) > 0)
                        vertices.Add(new Vector2((x * 2 - 1) * half.X, half.Y - RampHeight(collision, x) * Height));
                Body = world.CreatePolygon(vertices, 1, centre, 0, BodyType.Static);
            }
        }

        /// <summary>
        /// Constructs a new tile.
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle, Rectangle position, World world) {
            this = new Tile(collision, sourceRectangle, world, position, 0);
        }

        /// <summary>
        /// Height of a ramp's surface above its bottom, in tiles, x tiles (0 to 1) from its left
        /// edge; a shallow ramp is a Bottom and a Top tile rising half a tile each.
        /// </summary>
        public static float RampHeight(TileCollision collision, float x)
        {
            switch (collision)
            {
                case TileCollision.LeftRamp: return 1 - x;
                case TileCollision.RightRamp: return x;
                case TileCollision.RampShallowBottomLeft: return (1 - x) / 2;
                case TileCollision.RampShallowTopLeft: return (2 - x) / 2;
                case TileCollision.RampShallowBottomRight: return x / 2;
                case TileCollision.RampShallowTopRight: return (1 + x) / 2;
            }
            return 0;
        }

        /// <summary>
        /// Method is called from the DrawTiles function in display class on 
        /// gamescreen to destroy the farseer entities. Without this method
        /// once a player passes, dies, and starts the level again null entities
        /// will be drawn. Emerging in an exception error. Should be referred to 
        /// in the Dispose methods of the screens if possible
        /// </summary>
        public void Dispose() {
            if (Body != null)
                Body.World.Remove(Body);
        }
    }
}
