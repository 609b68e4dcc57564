using Microsoft.Xna.Framework;

namespace The_Jump_Hero
{
    /// <summary>
    /// This Class Triggers When User Has Completed All Levels.
    /// Music Timer is so Only Triggered at the End of the Song.
    /// </summary>
    class l_stream
    {
        public bool Complete;
        public int Timer, Timer_Max = MyMath.GetRandomInteger(60 * 10, 60 * 20), Com_Counter;
        public float Y = 90f, Com_Timer;
        public float[] X = new float[8];
        public bool[] Got = new bool[8];
    }
}
