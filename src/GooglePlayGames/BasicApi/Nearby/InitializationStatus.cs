namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Connections API possible initialization statuses.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization was successful. Connections API should be ready for usage.
        /// </summary>
        Success,

        /// <summary>
        /// Update of Google Play Services is required for using Connections API.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// An internal error prevented Connections API initialization, most likely because the user is simply not logged into Google Play Services.
        /// </summary>
        InternalError
    }
}
