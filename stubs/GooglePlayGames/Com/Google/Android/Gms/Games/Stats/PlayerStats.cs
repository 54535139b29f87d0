// Stands in for the Google Play Games plugin's Android wrapper Com.Google.Android.Gms.Games.Stats.PlayerStats.
namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Statistics Google Play services keeps about the player.
    /// </summary>
    public class PlayerStats
    {
    }
}
