using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// This is the Letter of Each Individual Flying Word/Phrase.
    /// Each Word/Phrase have Delay Counters and Timing...
    /// </summary>
    class letter
    {
        public int Delay;
        public float Counter, Counter_Max;
        public string Character;
        public Vector2 Start, End;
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
