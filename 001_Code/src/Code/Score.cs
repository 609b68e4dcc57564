namespace Jump_Hero
{
    public struct score
    {
        public string Name;
        public int Score;
    }
}
