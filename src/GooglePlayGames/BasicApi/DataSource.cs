namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents where data should be read from.
    ///
    /// <para> This is an optimization if you know if you want the latest version
    /// or a cached version and can avoid a network request if that version
    /// is available locally.
    /// </para>
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Reads the latest data from the cache, reading
        /// from the network only if the cache is stale.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Always reads fresh data from the network, waiting
        /// until the data is retrieved before invoking the callback.
        ///
        /// <para> This should only be used in cases where the network
        /// is required; otherwise, <see cref="ReadCacheOrNetwork"/> should
        /// be used prevent unnecessary network conditions before initial
        /// callback invocation.
        /// </para>
        /// </summary>
        ReadNetworkOnly,
    }
}
