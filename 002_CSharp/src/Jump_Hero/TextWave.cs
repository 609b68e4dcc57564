/*
 * Holds one background phrase: its string, stage and spot integers, an empty list of letter
 * objects, and a counter that starts at Counter_Max, 60.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// Class for the Background Flying Words and Phrases.
    /// </summary>
    class TextWave
    {
        public int Stage, Spot;
        public float Counter, Counter_Max = 60f;
        public string Text;
        public List<letter> Letter = new List<letter>();

        public TextWave(string text)
        {
            Text = text;
            Counter = Counter_Max;
        }
    }
}
