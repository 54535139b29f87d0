using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary> Defines whether events are visible to the user.  </summary>
    public enum EventVisibility
    {
        /// <summary> Not visible to the user.  </summary>
        Hidden = 1,
        /// <summary> Visible to the user. </summary>
        Revealed = 2,
    }
}
