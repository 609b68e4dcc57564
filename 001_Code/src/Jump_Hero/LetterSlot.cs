/*
 * Holds one letter slot: two flags, letter number, position and bounding box.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class LetterSlot
    {
        public bool Active, Place;
        public int Letter;
        public Vector2 Position;
        public BoundingBox Boundry;
    }
}
