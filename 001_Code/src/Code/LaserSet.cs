using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class laserset
    {
        public bool At_Once, Strobe;
        public int Lasers, Lasers_Max, Speed_Max, Life;
        public float Angle_Start, Angle_End, Angle_Inc, Speed;
        public Vector2 Position;
        public Color Colour_A, Colour_B;

        public laserset(int lasers, Vector2 position, float angle_start, float angle_end, int speed_max, Color colour_a, Color colour_b, int life, bool at_once, bool strobe)
        {
            Lasers = lasers;
            Position = position;
            Angle_Start = angle_start + 180;
            Angle_End = angle_end + 180;
            Speed_Max = speed_max;
            Colour_A = colour_a;
            Colour_B = colour_b;
            Life = life;
            At_Once = at_once;
            Strobe = strobe;
            Angle_Inc = Math.Abs(Angle_Start - Angle_End) / Lasers;
            Lasers_Max = Lasers;
        }
    }
}
