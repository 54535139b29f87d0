/*
 * Defines two aspect base classes with the same surface, one plain and one built on the
 * MonoBehaviour aspect base. Both subscribe to every join point in CreepPointcut.FullPointcut and
 * pass each incoming advice, with themselves as the handler, to CreepPointcut.ProcessAdvice. The
 * on-prefixed methods are empty virtual hooks from ICreepPointcutHandler, so a concrete aspect
 * overrides only the events it cares about. Both classes implement that interface, so any change
 * to its hooks has to be made in both.
 */
using System;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.AOP.Impl;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;

namespace Assets.Scripts.CommonImpl.AOP.Aspects {
    /// <summary>
    /// The class is abstract, so each concrete aspect derives from it and chooses which hooks to
    /// override.
    /// </summary>
    public abstract class CreepAopAspect : AOPAspect<CreepJoinPoint>, ICreepPointcutHandler {
        private readonly Dictionary<CreepJoinPoint, Action<object[]>> pointcut;

        protected CreepAopAspect() { }

        /// <summary>
        /// Returns the shared full set, so every aspect derived here receives advice for all join
        /// points, including those whose hooks it leaves empty.
        /// </summary>
        public override HashSet<CreepJoinPoint> Pointcut {
            get {
                return CreepPointcut.FullPointcut;
            }
        }

        /// <summary>
        /// Dispatch is delegated to CreepPointcut with this instance as the handler, which keeps
        /// the mapping from join point to hook in one place for both base classes.
        /// </summary>
        protected override void processAdvice(CreepJoinPoint joinPoint, params object[] args) {
            CreepPointcut.ProcessAdvice(this, joinPoint, args);
        }

        /// <summary>
        /// Each hook does nothing by default; AdsBannerAspect, for instance, overrides only the two
        /// screen hooks.
        /// </summary>
        public virtual void onApplicationLaunch(bool firstLaunch) { }
        public virtual void onApplicationPause(bool pause) { }
        public virtual void onAllServerVarsLoaded(bool result) { }
        public virtual void onTryShowAdsInterstitial(InterstitialAdsShowPosition showPosition) { }
        public virtual void onTakeCoins(int receivedCoins) { }
        public virtual void onTakeDayAward(int index) { }
        public virtual void onWordQuestComplite(bool success) { }
        public virtual void onShowAds(AdsProviderType adsProvider, AdsKindExt adsKind) { }
        public virtual void onAdsForCoins() { }
        public virtual void onAdsForRevive() { }
        public virtual void onBeforeShowScreen(ScreenType screenType) { }
        public virtual void onAfterHideScreen(ScreenType screenType) { }
        public virtual void onGameStart() { }
        public virtual void onGameUpdate(GameController gameplay) { }
        public virtual void onBonusModeComplite(int coins) { }
        public virtual void onWin(DungeonPosition dungeonPosition, GameSessionData sessionData) { }
        public virtual void onGameOver(DungeonPosition dungeonPosition, GameSessionData sessionData) { }
        public virtual void onSailPackPurchase(SkinPackType packType, ScreenType purchaseScreen) { }
        public virtual void onPurchase(ProductType productType) { }
    }

    /// <summary>
    /// Uses the same full pointcut and dispatch as CreepAopAspect but is built on the MonoBehaviour
    /// aspect base; unlike CreepAopAspect, this class is not abstract.
    /// </summary>
    public class CreepAopAspectMonoBehaviour : AOPAspectMonoBehaviour<CreepJoinPoint>, ICreepPointcutHandler {
        private readonly Dictionary<CreepJoinPoint, Action<object[]>> pointcut;

        public CreepAopAspectMonoBehaviour() { }

        public override HashSet<CreepJoinPoint> Pointcut {
            get {
                return CreepPointcut.FullPointcut;
            }
        }

        /// <summary>
        /// Mirrors CreepAopAspect.processAdvice, so both base classes dispatch in the same way.
        /// </summary>
        protected override void processAdvice(CreepJoinPoint joinPoint, params object[] args) {
            CreepPointcut.ProcessAdvice(this, joinPoint, args);
        }

        /// <summary>
        /// These no-op defaults match the plain base class one for one.
        /// </summary>
        public virtual void onApplicationLaunch(bool firstLaunch) { }
        public virtual void onApplicationPause(bool pause) { }
        public virtual void onAllServerVarsLoaded(bool result) { }
        public virtual void onTryShowAdsInterstitial(InterstitialAdsShowPosition showPosition) { }
        public virtual void onTakeCoins(int receivedCoins) { }
        public virtual void onTakeDayAward(int index) { }
        public virtual void onWordQuestComplite(bool success) { }
        public virtual void onShowAds(AdsProviderType adsProvider, AdsKindExt adsKind) { }
        public virtual void onAdsForCoins() { }
        public virtual void onAdsForRevive() { }
        public virtual void onBeforeShowScreen(ScreenType screenType) { }
        public virtual void onAfterHideScreen(ScreenType screenType) { }
        public virtual void onGameStart() { }
        public virtual void onGameUpdate(GameController gameplay) { }
        public virtual void onBonusModeComplite(int coins) { }
        public virtual void onWin(DungeonPosition dungeonPosition, GameSessionData sessionData) { }
        public virtual void onGameOver(DungeonPosition dungeonPosition, GameSessionData sessionData) { }
        public virtual void onSailPackPurchase(SkinPackType packType, ScreenType purchaseScreen) { }
        public virtual void onPurchase(ProductType productType) { }
    }
}
