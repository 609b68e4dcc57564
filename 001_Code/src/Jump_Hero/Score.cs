/*
 * One high-score entry pairing a name with a score; Name starts null.
 */
namespace Jump_Hero
{
    public class score
    {
        public string Name;
        public int Score;
    }
}
