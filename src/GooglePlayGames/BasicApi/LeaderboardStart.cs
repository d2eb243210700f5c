namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Start positions for showing leaderboards.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// When showing a leaderboard, show top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// When showing a leaderboard, show the player centered.
        /// </summary>
        PlayerCentered = 2
    }
}
