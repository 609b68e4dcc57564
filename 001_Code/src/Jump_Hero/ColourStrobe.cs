using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class ColourStrobe
    {
        public bool Strobe;
        public int N;
        public Color C1;
        public Color C2;

        public ColourStrobe(int steps, Color firstColour, Color secondColour)
        {
            N = steps;
            C1 = firstColour;
            C2 = secondColour;
        }
    }
}
