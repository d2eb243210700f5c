namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Event visibility.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Hidden. An event that is not shown to users unless they are explicitly
        /// searching for hidden events. A hidden event can be revealed by taking
        /// game-defined actions, at which point it will be shown to users on both
        /// the <a href="http://developers.google.com/games/services/android/events">
        /// Google Play Games Event API</a> and the
        /// <a href="http://developers.google.com/games/services/about/gamecentral">
        /// Game Play Games Service central application</a>.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Revealed. An event that is shown to all users.
        /// </summary>
        Revealed = 2
    }
}
