namespace Jump_Hero
{
    /// <summary>
    /// This Player Class is for Showing the Players Score and Players with 
    /// the Highest Scores First with Animation.
    /// </summary>
    class player_sorted
    {
        public int Player, Score, Wait;
        /// <summary>
        /// Scale starts equal to Scale_Max. Wait is given by Lose_Init.
        /// </summary>
        public float Scale = 10, Scale_Max = 10;

        public player_sorted(int player, int score)
        {
            Player = player; Score = score;
        }
    }
}
