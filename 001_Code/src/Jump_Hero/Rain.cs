/*
 * Holds one raindrop's position, set once by the constructor.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class RainDrop
    {
        public Vector2 Position;

        public RainDrop(Vector2 position)
        {
            Position = position;
        }
    }
}
