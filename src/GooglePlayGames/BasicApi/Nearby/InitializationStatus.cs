namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Defines the possible results when initializing the Nearby API.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Initialization was successful.
        /// </summary>
        Success,

        /// <summary>
        /// The connection system requires a version update.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// An unexpected error occurred while initializing.
        /// </summary>
        InternalError
    };
}
