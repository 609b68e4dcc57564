using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is For the Bolts, Reactor Light and Depth Charges...
    /// </summary>
    class light
    {
        public int Dir;
        public float Counter, Counter_Max, Move, Move_Amount, Rotation;
        public Vector2 Position;
        public Color Colour;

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
