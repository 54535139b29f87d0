using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.DravonexFramework.Scripts.Core.Ads;

namespace Assets.Scripts.CommonImpl.AOP
{
    /// <summary>
    /// One method for each CreepJoinPoint; keep the two in step.
    /// </summary>
    public interface ICreepPointcutHandler
    {
        //Application launch or pause events
        void onApplicationLaunch(bool firstLaunch);
        /// <summary>
        /// pause is true when the app goes to background, false when it resumes.
        /// </summary>
        void onApplicationPause(bool pause);

        //On all server vars loaded
        void onAllServerVarsLoaded(bool result);

        //Advertising events
        void onTryShowAdsInterstitial(InterstitialAdsShowPosition showPosition);

        //Coins events
        void onTakeCoins(int receivedCoins);

        //Day Award
        void onTakeDayAward(int index);

        //Word quest complite
        void onWordQuestComplite(bool success);

        //The show ads event
        void onShowAds(AdsProviderType adsProvider, AdsKindExt adsKind);

        //The ads view for coins
        void onAdsForCoins();

        //The ads view for revive
        void onAdsForRevive();

        //Ui events
        void onBeforeShowScreen(ScreenType screenType);
        void onAfterHideScreen(ScreenType screenType);

        //Gameplay events
        void onGameStart();
        /// <summary>
        /// Called during gameplay updates, so keep handlers light.
        /// </summary>
        void onGameUpdate(GameController gameplay);

        //Bonus mode
        void onBonusModeComplite(int coins);
        
        //Gameplay end. Win or Gameover events
        void onWin(DungeonPosition dungeonPosition, GameSessionData sessionData);
        void onGameOver(DungeonPosition dungeonPosition, GameSessionData sessionData);

        //Purchase events
        void onSailPackPurchase(SkinPackType packType, ScreenType purchaseScreen);
        /// <summary>
        /// Called with the purchased product.
        /// </summary>
        void onPurchase(ProductType productType);
    }
}
