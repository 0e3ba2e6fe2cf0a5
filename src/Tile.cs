using System.Linq;
using nkast.Aether.Physics2D.Dynamics;
using nkast.Aether.Physics2D.Dynamics;
using Microsoft.Xna.Framework;

namespace OCD
{
   /// <summary>
    /// A level tile.
    /// </summary>
    public struct Tile
    {
        /// <summary>
        /// Sets up shared tile data before any tile exists.
        /// </summary>
        static Tile()
        {
        }

        /// <summary>
        /// Tile with no physics body, drawn only.
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle) {
        }
        /// <summary>
        /// Constructor for tile class to be used with farseer Physics
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle, World world, Rectangle position, int physicsType) {
        }

        /// <summary>
        /// Constructs a new tile.
        /// </summary>
        public Tile(TileCollision collision, Rectangle sourceRectangle, Rectangle position, World world) {
        }

        /// <summary>
        /// Method is called from the DrawTiles function in display class on 
        /// gamescreen to destroy the farseer entities. Without this method
        /// once a player passes, dies, and starts the level again null entities
        /// will be drawn. Emerging in an exception error. Should be referred to 
        /// in the Dispose methods of the screens if possible
        /// </summary>
        public void Dispose() {
        }
    }
}
