/*
 * Holds one chain segment's start point, end point and rotation, all set once by the constructor.
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class life_chain
    {
        public float Rotation;
        public Vector2 Start, End;

        public life_chain(Vector2 start, Vector2 end, float rotation)
        {
            Start = start;
            End = end;
            Rotation = rotation;
        }
    }
}
