namespace Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter
{
    /// <summary>
    /// Score is the only leaderboard type.
    /// </summary>
    public enum LeaderboardType
    {
        Undefined = 0,

        //Сумма очков за всё время
        Score
    }
}
