namespace Assets.Scripts.CommonImpl.AOP
{
    /// <summary>
    /// Each member has a matching handler in ICreepPointcutHandler; explicit numbers keep values
    /// stable.
    /// </summary>
    public enum CreepJoinPoint
    {
        Undefined = 0,

        //Application launch or pause events
        ApplicationLaunch = 1,
        ApplicationPause = 2,

        //On all server vars loaded
        AllServerVarsLoaded = 3,

        //Advertising events
        TryShowAdsInterstitial = 4,

        //Coins events
        TakeCoins = 5,

        //Day Award
        TakeDayAward = 6,

        //Word quest complite
        WordQuestComplite = 7,

        //The show ads event
        ShowAds = 8,

        //The ads view for coins
        AdsForCoins = 9,

        /// <summary>
        /// For ads watched to revive.
        /// </summary>
        AdsForRevive = 10,

        //Ui events
        BeforeShowScreen = 11,
        AfterHideScreen = 12,

        //Gameplay events
        GameStart = 13,
        GameUpdate = 14,

        //Bonus mode
        BonusModeComplite = 15,

        //Gameplay end. Win or Gameover events
        Win = 16,
        GameOver = 17,

        //Purchase events
        SailPackPurchase = 18,
        Purchase = 19
    }
}
