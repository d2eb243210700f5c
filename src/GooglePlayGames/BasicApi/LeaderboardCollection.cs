namespace GooglePlayGames.BasicApi
{
    /// <summary>Leaderboard collections.</summary>
    public enum LeaderboardCollection
    {
        /// <summary>Leaderboard sorted on all score submissions.</summary>
        Public = 1,

        /// <summary>
        /// Leaderboard restricted to your social circle.
        ///
        /// <para>You need to specify the visibility of the
        /// leaderboard as collection's social.</para>
        /// </summary>
        Social = 2
    }
}
