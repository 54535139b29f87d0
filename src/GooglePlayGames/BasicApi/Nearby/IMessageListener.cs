namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Allows the user to process messages sent from remote instances.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// The payload is raw bytes, and the flag tells the listener whether the message was sent
        /// reliably.
        /// </summary>
        void OnMessageReceived(string remoteEndpointId, byte[] data,
            bool isReliableMessage);

        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
