/*
 * Holds a boss character's state; the parameterless constructor makes an inactive placeholder, and
 * the colour constructor makes an active one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Jump_Hero
{
    class nemesis
    {
        public bool Show_Help = true, Active, Is_Floor, Is_Dying, Entered;
        public int Life, Life_Max, Cool_Off;
        public float Fall = 15, Landing_Y, Rotation, Hit_Back, Hit_Counter, Delay;
        /// <summary>
        /// Action starts at Find_Landing and Fall at 15 whichever constructor runs, because field
        /// initializers run for both.
        /// </summary>
        public boss_action Action = boss_action.Find_Landing;
        public Vector2 Position, Direction;
        public BoundingBox Boundry;
        public Color Colour;

        public nemesis()
        {
            Active = false;
        }

        public nemesis(Color colour)
        {
            Active = true;
            Colour = colour;
        }
    }
}
