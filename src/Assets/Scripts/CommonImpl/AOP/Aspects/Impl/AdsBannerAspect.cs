/*
 * Switches the music and the banner ad as screens change. Showing the game screen plays the game
 * track and hides the banner. Showing the home screen, or hiding the game screen, plays the menu
 * track and shows the banner.
 */
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.AOP.Impl;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Audio;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl {
    public class AdsBannerAspect : CreepAopAspect {
        public AdsBannerAspect() { }

        /// <summary>
        /// Game and Home are checked separately, and any other screen type leaves the music and the
        /// banner unchanged.
        /// </summary>
        public override void onBeforeShowScreen(ScreenType screenType) {
            if (screenType == ScreenType.Game) {
                CreepsMusicAudio.Instance.ChangeCurrentTrack("GameTheme", 1.0f, 1.0f);
                Singleton<CreepAdsManager>.Instance.HideBannerAds();
            }
            if (screenType == ScreenType.Home) {
                CreepsMusicAudio.Instance.ChangeCurrentTrack("MenuTheme", 1.0f, 0.25f);
                Singleton<CreepAdsManager>.Instance.ShowBannerAds();
            }
        }

        /// <summary>
        /// Leaving the game restores the menu track and the banner, whatever screen comes next.
        /// </summary>
        public override void onAfterHideScreen(ScreenType screenType) {
            if (screenType == ScreenType.Game) {
                CreepsMusicAudio.Instance.ChangeCurrentTrack("MenuTheme", 1.0f, 0.25f);
                Singleton<CreepAdsManager>.Instance.ShowBannerAds();
            }
        }
    }
}
