using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Jump_Hero
{
    /// <summary>
    /// This is the Laser Stream and Lax Pole Class. Has a Gap on the Long Stream Hitter.
    /// </summary>
    class PoleBarrier
    {
        public bool Pole;
        /// <summary>
        /// X starts at 1280, the right end of the 40-tile runway.
        /// </summary>
        public float X = 1280, Y;
        public int Size, Gap; 

        public PoleBarrier()
        {
            Y = MyMath.Lerp(0, 180);
        }

        /// <summary>
        /// Picks Y the same way as the parameterless constructor. That one leaves Pole false.
        /// </summary>
        public PoleBarrier(bool pole)
        {
            Y = MyMath.Lerp(0, 180);
            Pole = pole;
        }
    }
}
