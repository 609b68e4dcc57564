/*
 * Plain data for a letter pickup: flags, an integer letter, a position and a collision box.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    /// <summary>
    /// Letter Pickup Class
    /// </summary>
    class LetterTile
    {
        public bool Active, Place;
        public int Letter;
        public Vector2 Position;
        public BoundingBox Boundry;
    }
}
