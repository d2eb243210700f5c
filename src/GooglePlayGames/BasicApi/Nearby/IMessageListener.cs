namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Listener interface for handling incoming messages.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Indicates that a new message was recieved from a remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Sender's endpoint id.</param>
        /// <param name="data">Incoming data.</param>
        /// <param name="isReliableMessage">If set to <c>true</c>, message is sent as
        /// reliable; otherwise, it is sent as unreliable.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
                               bool isReliableMessage);

        /// <summary>
        /// Indicates that a remote endpoint was disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint's id.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
