namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Allows the user to process the discovery of new application
    /// instances that can be connected to.
    /// </summary>
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// A lost endpoint is reported only by id, so a listener that keeps EndpointDetails needs
        /// them keyed by endpoint id.
        /// </summary>
        void OnEndpointLost(string lostEndpointId);
    }
}
