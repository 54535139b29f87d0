using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// An enumeration of Accept quest Statuses.
    /// </summary>
    public enum QuestAcceptStatus
    {
        /// <summary>
        /// The success.
        /// </summary>
        Success = 0,

        /// <summary>
        /// The bad input.
        /// </summary>
        BadInput = 1,

        /// <summary>
        /// The internal error.
        /// </summary>
        InternalError = 2,

        /// <summary>
        /// The not authorized.
        /// </summary>
        NotAuthorized = 3,

        /// <summary>
        /// The timeout.
        /// </summary>
        Timeout = 4,

        /// <summary>
        /// The quest no longer available.
        /// </summary>  
        QuestNoLongerAvailable = 5,

        /// <summary>
        /// The quest not started.
        /// </summary>
        QuestNotStarted = 6
    }
}
