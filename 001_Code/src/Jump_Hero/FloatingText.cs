/*
 * Holds a piece of coloured text at a position. Life starts at zero against a Life_Max of 60, and
 * nothing here advances it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class FloatingText
    {
        public Vector2 Position;

        public float Life;
        public float Life_Max = 60;

        public string Text;

        public Color Colour;

        public FloatingText(Vector2 position, string text, Color colour)
        {
            Position = position;
            Text = text;
            Colour = colour;
        }
    }
}
