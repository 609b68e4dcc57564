/*
 * Holds one barrier. It starts at X = 1280 with a Y from MyMath.Lerp(0f, 180f), and the second
 * constructor also sets the Pole flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace Jump_Hero
{
    class Barrier
    {
        public bool Pole;

        public float Y;
        public float X = 1280;

        public int Size;
        public int Gap;

        public Barrier()
        {
            Y = MyMath.Lerp(0f, 180f);
        }

        public Barrier(bool pole)
        {
            Y = MyMath.Lerp(0f, 180f);
            Pole = pole;
        }

    }
}
