using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// An enumeration that represents milestone state.
    /// </summary>
    public enum MilestoneState
    {
        /// <summary>
        /// Milestone hasn't been started yet.
        /// </summary>
        NotStarted = 1,

        /// <summary>
        /// Milestone has been started but not completed.
        /// </summary>
        NotCompleted = 2,

        /// <summary>
        /// Milestone has been started and completed but not claimed yet.
        /// </summary>
        CompletedNotClaimed = 3,

        /// <summary>
        /// Milestone has been claimed and rewarded.
        /// </summary>
        Claimed = 4
    }
}
