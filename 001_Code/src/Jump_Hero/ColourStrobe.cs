/*
 * Holds a pattern number and two colours. The Strobe flag starts false, and the constructor does
 * not set it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class ColourStrobe
    {
        public bool Strobe;
        public int Pattern;
        public Color Colour_A;
        public Color Colour_B;

        public ColourStrobe(int pattern, Color colour_a, Color colour_b)
        {
            Pattern = pattern;
            Colour_A = colour_a;
            Colour_B = colour_b;
        }
    }
}
