using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.SavedGame;
using System;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.OurUtils;
using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Data source enumeration.</summary>
    public enum DataSource
    {
        /// <summary>
        /// ReadCacheOrNetwork is 0 and therefore the default for an unset DataSource.
        /// </summary>
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }

    /// <summary>
    /// A delegate to receive callbacks on game invitations.
    /// </summary>
    /// <param name="invitation">The invitation being received.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> the game can and
    /// should automatically accept this invitation.</param>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);

    /// <summary>Leaderboard collection to use (e.g. social or public).</summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1, so default(LeaderboardCollection) is 0 and names neither
        /// collection.
        /// </summary>
        Public = 1,
        Social = 2,
    }

    /// <summary>Leaderboard starting page.</summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Numbering starts at 1. Zero names no starting page.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2,
    }

    /// <summary>Leaderboard timespan filter.</summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Numbering starts at 1. Zero names no timespan.
        /// </summary>
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    /// <summary>Enum representing video capture modes</summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown is -1, so default(VideoCaptureMode) is File (0), not Unknown.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    /// <summary>Enum representing video capture overlay states</summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Unknown is -1 and no member is 0, so a default value names no overlay state.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }

    /// <summary>Enum representing quality levels</summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1, so default(VideoQualityLevel) is SD (0), not Unknown.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }
}
