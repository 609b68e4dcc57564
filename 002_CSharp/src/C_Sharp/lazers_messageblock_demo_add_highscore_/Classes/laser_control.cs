using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace The_Jump_Hero
{
    /// <summary>
    /// Laser Control
    /// </summary>
    class laser_control
    {
        public bool Light_Up, Strobe, Strobe_On;
        public int Laser_Counter, Cue_Video_Counter = 60 / 2;
        public float Strobe_Flash;
        public Color Color_Light1, Color_Light2;
        public List<LaserPattern> LaserPatterns = new List<LaserPattern>();
    }
}
