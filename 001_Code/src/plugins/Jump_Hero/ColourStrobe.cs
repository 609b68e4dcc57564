using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class ColourStrobe
    {
        public bool Strobe;
        public int Steps;
        public Color FirstColour;
        public Color SecondColour;

        public ColourStrobe(int steps, Color firstColour, Color secondColour)
        {
            Steps = steps;
            FirstColour = firstColour;
            SecondColour = secondColour;
        }
    }
}
