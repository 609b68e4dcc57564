/*
 * Holds one short-lived burst effect: a colour, a random spin angle converted from degrees to
 * radians, and a life that starts full at Life_Max (15).
 */
using Microsoft.Xna.Framework;

namespace Jump_Hero
{
    class Burst
    {
        public bool Follow_Man;
        public Vector2 Position;
        public float Rotation, Life, Life_Max = 15;
        public Color Colour;

        public Burst(Vector2 position, Color colour)
        {
            Position = position;
            Colour = colour;
            Follow_Man = false;
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
            Life = Life_Max;
        }

        /// <summary>
        /// Leaves Position at its zero default, uses orange, and sets Follow_Man true.
        /// </summary>
        public Burst()
        {
            Colour = Color.Orange;
            Follow_Man = true;
            Rotation = MathHelper.ToRadians(MyMath.GetRandomInteger(0, 359));
            Life = Life_Max;
        }
    }
}
