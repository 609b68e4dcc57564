/*
 * Holds one animated character. Counter_Max comes from speed and Counter starts equal to it.
 * Delay, Start and End are not set here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class letter
    {
        public int Delay;

        public float Counter;
        public float Counter_Max;

        public string Character;

        public Vector2 Start;
        public Vector2 End;

        public Color Colour = Color.White;

        public letter(string character, int speed, Color colour)
        {
            Character = character;
            Counter_Max = speed;
            Counter = Counter_Max;
            Colour = colour;
        }
    }
}
