using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    /// <summary>
    /// This is for Each Score Drawn Each Time a Lazer or Ball Chain is Destroyed Both for Riddim(duh).
    /// Also Used in Slo Motion for Score Multiplier on the Cue Symbol.
    /// </summary>
    class text
    {
        public Vector2 Position;
        public float Life, Life_Max = 60f;
        public string Text;
        public Color Colour;

        /// <summary>
        /// Life is not set and stays 0, while Life_Max is 60.
        /// </summary>
        public text (Vector2 position, string text, Color colour)
        {
            Position = position;
            Text = text;
            Colour = colour;
        }
    }
}
