/*
 * Groups lighting state: strobe flags and flash, two colours, counters with Cue_Video_Counter
 * starting at 30, and ColourStrobe entries.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;


namespace Jump_Hero
{
    class laser_control
    {
        public bool Light_Up, Strobe, Strobe_On;
        public int Cue_Video_Counter = 30, Laser_Counter;
        public float Strobe_Flash;
        public Color Color_Light1, Color_Light2;
        public List<ColourStrobe> Laz = new List<ColourStrobe>();
    }
}
