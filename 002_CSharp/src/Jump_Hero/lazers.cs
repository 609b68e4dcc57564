/*
 * Data classes for laser hazards: LaserPattern holds a count and two colours, laser holds one shot
 * with position, rotation, life and strobe flag, and laserset describes a fan of lasers spread
 * between two angles.
 */
using Microsoft.Xna.Framework;
using System;

namespace Jump_Hero
{
    /// <summary>
    /// Class for the Individual Lazer Shots Stream Hazzard.
    /// </summary>
    class LaserPattern
    {
        public bool Strobe;
        public int LaserCount;
        public Color FirstColour, SecondColour;

        public LaserPattern(int n, Color c1, Color c2)
        {
            LaserCount = n;
            FirstColour = c1;
            SecondColour = c2;
        }
    }
}


namespace Jump_Hero
{
    /// <summary>
    /// Laser Class
    /// </summary>
    class laser
    {
        public bool Strobe;
        public Vector2 Position;
        public float Rotation, Life, Life_Max, Nudge;
        public Color Colour;

        public laser(Vector2 position, float rotation, float life_max, Color colour, bool strobe)
        {
            Position = position;
            Rotation = rotation;
            Life_Max = life_max;
            Colour = colour;
            Strobe = strobe;
            // Life starts full at the given life_max.
            Life = Life_Max;
        }
    }

    /// <summary>
    /// Laser Set Class
    /// </summary>
    class laserset
    {
        public bool At_Once;
        public bool Strobe;
        public int Lasers, Lasers_Max, Speed_Max, Life;
        public float Angle_Start, Angle_End, Angle_Inc, Speed;
        public Vector2 Position;
        public Color Colour_A, Colour_B;

        public laserset(int lasers, Vector2 position, float angle_start, float angle_end, int speed_max, Color colour_a, Color colour_b, int life, bool at_once, bool strobe)
        {
            Lasers = lasers;
            Position = position;
            // Both angles are shifted by 180, so 0 and 90 are stored as 180 and 270.
            Angle_Start = angle_start + 180;
            Angle_End = angle_end + 180;
            Speed_Max = speed_max;
            Colour_A = colour_a;
            Colour_B = colour_b;
            Life = life;
            At_Once = at_once;
            Strobe = strobe;
            // Spacing is the angular span divided by the count: 180 to 270 with 9 lasers gives 10.
            // Both operands are floats, so zero lasers gives infinity, or NaN if the angles match.
            Angle_Inc = Math.Abs(Angle_Start - Angle_End) / Lasers;
            // Lasers_Max keeps the starting count.
            Lasers_Max = Lasers;
        }
    }
}
