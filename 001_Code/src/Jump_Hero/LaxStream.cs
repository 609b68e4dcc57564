/*
 * Holds a delay and a random pole value between 120 and 600.
 */
namespace Jump_Hero
{
    class lax_stream
    {
        public float Delay, Pole;

        public lax_stream()
        {
            Pole = MyMath.GetRandomInteger(120, 600);
        }
    }
}
