using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// An enumeration of Quest Claim Milestone Statuses.
    /// </summary>
    public enum QuestClaimMilestoneStatus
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
        /// The milestone already claimed.
        /// </summary>
        MilestoneAlreadyClaimed = 5,

        /// <summary>
        /// The milestone claim failed.
        /// </summary>
        MilestoneClaimFailed = 6
    }
}
