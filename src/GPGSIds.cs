/// <summary>
/// Static GPGS ID constants. leaderboard_level is the level leaderboard key.
/// </summary>
public static class GPGSIds
{    
    public const string leaderboard_level = "LEADERBOARD_ID_PLACEHOLDER";
}
