/*
 * Tests whether a circle with a fixed center and radius overlaps a rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OCD
{
    /// <summary>
    /// An immutable circle
    /// </summary>
    struct Circle
    {
        public readonly Vector2 Center;
        public readonly float Radius;

        public Circle(Vector2 position, float radius) { Center = position; Radius = radius; }

        public bool Intersects(Rectangle rectangle)
        {
            // Clamping the center into the rectangle finds its nearest point, and merely touching
            // is no hit: center (0,0) with radius 5 against corner (3,4) gives 25, which is not
            // under 25.
            Vector2 nearest = Vector2.Clamp(Center, new Vector2(rectangle.Left, rectangle.Top), new Vector2(rectangle.Right, rectangle.Bottom));
            return Vector2.DistanceSquared(Center, nearest) < Radius * Radius;
        }
    }

    
}
