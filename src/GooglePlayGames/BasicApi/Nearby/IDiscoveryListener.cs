namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listener interface for discovering remote endpoints.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Indicates that a new endpoint was found.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint's details.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Indicates that an endpoint was lost.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint's id.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
