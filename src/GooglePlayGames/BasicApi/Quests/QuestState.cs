namespace GooglePlayGames.BasicApi.Quests
{
    /// <summary>
    /// An enumeration that represents Quest State.
    /// </summary>
    public enum QuestState
    {
        /// <summary>
        /// The upcoming.
        /// </summary>
        Upcoming = 1,

        /// <summary>
        /// The open.
        /// </summary>
        Open = 2,
        
        /// <summary>
        /// The accepted.
        /// </summary>
        Accepted = 3,

        /// <summary>
        /// The completed.
        /// </summary>
        Completed = 4,
    
        /// <summary>
        /// The expired.
        /// </summary>
        Expired = 5,
        
        /// <summary>
        /// The failed.
        /// </summary>
        Failed = 6,
    }
}
