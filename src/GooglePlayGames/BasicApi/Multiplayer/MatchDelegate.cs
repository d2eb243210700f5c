namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>Callback for a match.</summary>
    ///
    /// <param name="match">Match.</param>
    /// <param name="shouldAutoLaunch">If true, the game should launch its match (turn) UI immediately.
    ///        If false (automatching case), the game should show an in-game popup informing the user
    ///        that it is their turn in a multiplayer game and give them the option of going to play it now or later.</param>
    /// <seealso cref="MatchDelegate"/>
    public delegate void MatchDelegate (TurnBasedMatch match, bool shouldAutoLaunch);
}
