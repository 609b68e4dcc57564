/*
 * Holds one trophy's active flag, number, stage and counter.
 */
namespace Jump_Hero
{
    class trophy
    {
        public bool Active;
        public int Number, Stage;
        public float Counter;
    }
}
