/*
 * Holds jukebox menu state: selected and previous numbers, direction flag, counters.
 */
namespace Jump_Hero
{
    class JukeboxMenu
    {
        public bool Up;
        public int Num, Old_Num;
        public float Counter, Length, Counter_Max = 10f;
    }
}
