/*
 * Holds one fire particle with a position, a direction, a random rotation and a life that starts
 * at 90.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class FireSprite
    {
        public int Colour;
        public float Life, Rotation, Counter, Scale, Life_Max=90;
        public Vector2 Position, Direction;

        public FireSprite(Vector2 position, Vector2 direction)
        {
            Position = position;
            Direction = direction;
            // A zero direction gives scale 1, and any non-zero direction gives scale 3.
            if (Direction == Vector2.Zero) Scale = 1; else Scale = 3f;
            Rotation = MyMath.GetRandomInteger(0, 359);
            Life = Life_Max; Counter = 0;
            Colour = 0;
        }
    }
}
