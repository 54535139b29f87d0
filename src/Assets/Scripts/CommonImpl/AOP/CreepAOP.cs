/*
 * Registers the game's aspects with the AOP manager and maps each join point to the handler method
 * it triggers. CreepAOP supplies the aspect list at init. CreepPointcut holds a table from join
 * point to a lambda that unpacks the untyped argument array into typed parameters and calls the
 * matching ICreepPointcutHandler method. ProcessAdvice looks up that lambda for one handler and
 * one join point. FullPointcut exposes the set of join points the table covers.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Screens;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.InterstitialAds;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs.Ads;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.DravonexFramework.Scripts.Core.AOP.Impl;

namespace Assets.Scripts.CommonImpl.AOP {
	public class CreepAOP : AOPManager<CreepAOP, CreepJoinPoint> {
		public override void onInit() {
			// Several aspects here share join points: for example, both GameStatisticAspect and
			// UserActivityAnalyticsAspect react to ApplicationPause and GameStart, each keeping
			// its own counters.
			RegisterAspects(new AdsInterstitialAspect(), /* Show Ads Interstitial and more */
				new AdsBannerAspect(), /* Show Ads Banner and more*/
				new GameStatisticAspect(), /* Saving statistics in device file */
                new EngagementFunnelAnalyticsAspect(), /* Analytics by Growth */
                new AdsAnalyticsAspect(), /* Analytics by Growth */
                new UserActivityAnalyticsAspect(), /* Analytics by Growth */
                new DifficultyAnalyticsAspect(), /* Analytics by Growth */
				new ShopAnalyticsAspect() /* Analytics by Growth */,
				new ContentBurningAnalyticsAspect() /* Analytics by Growth */
			);
		}
	}

	public static class CreepPointcut {
		#region handlers

		/// <summary>
		/// Built lazily from the table's keys on first read and then cached, so it is a snapshot of
		/// the keys present at that moment.
		/// </summary>
		public static HashSet<CreepJoinPoint> FullPointcut {
			get { return fullPointcut ?? (fullPointcut = new HashSet<CreepJoinPoint>(FullPointcutHandlers.Keys)); }
		}

		/// <summary>
		/// A join point missing from the table is silently ignored. The args must match the
		/// lambda's casts: for TakeCoins, args[0] must be a boxed int. A wrong type throws
		/// InvalidCastException, and too few items throws IndexOutOfRangeException.
		/// </summary>
		public static void ProcessAdvice(ICreepPointcutHandler handler, CreepJoinPoint joinPoint, object[] args) {
			if (FullPointcutHandlers.ContainsKey(joinPoint)) {
				FullPointcutHandlers[joinPoint](handler, args);	// Вызов interface метода с параметрами
			}
		}

		#endregion

		/// <summary>
		/// Null until FullPointcut is first read.
		/// </summary>
		private static HashSet<CreepJoinPoint> fullPointcut;						// Набор всех CreepJoinPoint

		/// <summary>
		/// Argument order is fixed per entry; for example, Win expects the DungeonPosition first
		/// and the GameSessionData second. GameUpdate uses 'as', so a non-GameController argument
		/// arrives as null instead of throwing.
		/// </summary>
		public static readonly Dictionary<CreepJoinPoint, Action<ICreepPointcutHandler, object[]>> FullPointcutHandlers = new Dictionary<CreepJoinPoint, Action<ICreepPointcutHandler, object[]>> {
			{ CreepJoinPoint.ApplicationLaunch, (handler, args) => handler.onApplicationLaunch((bool)args[0]) },
			{ CreepJoinPoint.ApplicationPause,  (handler, args) => handler.onApplicationPause((bool)args[0]) },
			{ CreepJoinPoint.AllServerVarsLoaded, (handler, args) => handler.onAllServerVarsLoaded((bool)args[0]) },
			{ CreepJoinPoint.TryShowAdsInterstitial, (handler, args) => handler.onTryShowAdsInterstitial((InterstitialAdsShowPosition)args[0]) },
			{ CreepJoinPoint.TakeCoins, (handler, args) => handler.onTakeCoins((int)args[0]) },
			{ CreepJoinPoint.TakeDayAward, (handler, args) => handler.onTakeDayAward((int)args[0]) },
			{ CreepJoinPoint.WordQuestComplite, (handler, args) => handler.onWordQuestComplite((bool)args[0]) },
			{ CreepJoinPoint.ShowAds,  (handler, args) => handler.onShowAds((AdsProviderType)args[0], (AdsKindExt)args[1]) },
			{ CreepJoinPoint.AdsForCoins,  (handler, args) => handler.onAdsForCoins() },
			{ CreepJoinPoint.AdsForRevive,  (handler, args) => handler.onAdsForRevive() },
			{ CreepJoinPoint.BeforeShowScreen,  (handler, args) => handler.onBeforeShowScreen((ScreenType)args[0]) },
			{ CreepJoinPoint.AfterHideScreen,  (handler, args) => handler.onAfterHideScreen((ScreenType)args[0]) },
			{ CreepJoinPoint.GameStart,  (handler, args) => handler.onGameStart() },
			{ CreepJoinPoint.GameUpdate,  (handler, args) => handler.onGameUpdate(args[0] as GameController) },
			{ CreepJoinPoint.BonusModeComplite,  (handler, args) => handler.onBonusModeComplite((int)args[0]) },
			{ CreepJoinPoint.Win,  (handler, args) => handler.onWin((DungeonPosition)args[0], (GameSessionData)args[1]) },
			{ CreepJoinPoint.GameOver,  (handler, args) => handler.onGameOver((DungeonPosition)args[0], (GameSessionData)args[1]) },
			{ CreepJoinPoint.SailPackPurchase, (handler, args) => handler.onSailPackPurchase((SkinPackType)args[0], (ScreenType)args[1]) },
			{ CreepJoinPoint.Purchase, (handler, args) => handler.onPurchase((ProductType)args[0]) }
		};
	}
}
