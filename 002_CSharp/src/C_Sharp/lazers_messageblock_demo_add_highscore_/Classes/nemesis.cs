using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace The_Jump_Hero
{
    /// <summary>
    /// Nemesis Boss Player to Kill When he Gets on the Screen. Controlled by Riddim.
    /// </summary>
    class nemesis
    {
        public bool Active, Is_Floor, Is_Dying, Entered, Show_Help = true;
        public int Life, Life_Max, Cool_Off;
        public float Landing_Y, Hit_Back, Hit_Counter, Delay;
        public Vector2 Position, Direction;
        public float Rotation, Fall = 15;
        public boss_action Action = boss_action.Find_Landing;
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
