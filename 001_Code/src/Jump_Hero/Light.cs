/*
 * Holds one moving light's position, rotation, colour, direction code and movement counters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class light
    {
        public int Dir;
        public float Counter, Counter_Max, Move, Move_Amount, Rotation;
        public Vector2 Position;
        public Color Colour;

        /// <summary>
        /// Counter starts full at counter_max and Move starts at zero, while dir and move_amount
        /// are stored as given.
        /// </summary>
        public light(Vector2 position, float rotation, Color colour, int dir, float move_amount, float counter_max)
        {
            Position = position;
            Rotation = rotation;
            Colour = colour;
            Dir = dir;
            Move_Amount = move_amount;
            Move = 0;
            Counter_Max = counter_max;
            Counter = Counter_Max;
        }
    }
}
