using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// An immutable circle
    /// </summary>
    struct Circle
    {
        /// <summary>
        /// Holds a centre and radius.
        /// </summary>
        public Circle(Vector2 position, float radius) { }
    }

    
}
