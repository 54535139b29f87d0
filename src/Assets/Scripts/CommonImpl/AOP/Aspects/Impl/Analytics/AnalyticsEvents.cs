/*
 * Builds colon-separated analytics event ids from fixed format templates and hands them, with an
 * optional numeric value, to the analytics manager singleton for GameAnalytics. Each public sender
 * lives in a nested static class grouped by topic, and all of them go through the same protected
 * sendEvent, so logging and dispatch happen in one place. Every id starts with the A/B test token
 * the caller passes in. The protected converters turn ad enums into short string tokens for
 * embedding in ids. No state is kept here: callers do the counting and decide when an event fires,
 * and the only read of game data is the unlocked-skin scan in Shop.
 */
using Assets.DravonexFramework.Scripts.Core.Analytics;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics
{
    /// <summary>
    /// Holds only static members; the nested classes below can call its protected helpers because
    /// nested types see all members of their containing type.
    /// </summary>
    public abstract class AnalyticsEvents
    {
        /// <summary>
        /// Writes the id and value to the Unity log, then forwards both to the analytics manager
        /// tagged as GameAnalytics. A null value means the event carries no number; the integer
        /// counts that callers pass convert implicitly to float.
        /// </summary>
        protected static void sendEvent(string id, float? value = null)
        {
            Debug.Log(string.Format("AnalyticsUtils.SendEvent({0}, {1})", id, value));
            Singleton<AnalyticsManager>.Instance.SendEvent(id, value, AnalyticsType.GameAnalytics);
        }

        #region Converters

        /// <summary>
        /// Maps an ad provider to a two-letter token. Any provider not listed falls to "_" instead
        /// of throwing, so an id built from it stays well-formed.
        /// </summary>
        protected static string getAdsProviderTypeToken(AdsProviderType providerType)
        {
            switch (providerType)
            {
                case AdsProviderType.Dravonex: return "ar";
                case AdsProviderType.GoogleAds: return "ga";
                case AdsProviderType.Chartboost: return "ch";
                case AdsProviderType.Vungle: return "vu";
                case AdsProviderType.FyberImage: return "fi";
                case AdsProviderType.FyberVideo: return "fv";
                case AdsProviderType.AppLovin: return "ap";
                case AdsProviderType.UnityAds: return "ua";
                case AdsProviderType.InMobi: return "in";
                case AdsProviderType.MNectar: return "mn";
                case AdsProviderType.AdsColony: return "ac";
                default: return "_";
            }
        }

        /// <summary>
        /// Uses the same scheme for the extended ad kind: rewarded splits into "rs" for complete
        /// and "rf" for failed, and anything else gives "_".
        /// </summary>
        protected static string getAdsKindExtToken(AdsKindExt adsKind)
        {
            switch (adsKind)
            {
                case AdsKindExt.Banner: return "b";
                case AdsKindExt.Interstitial: return "i";
                case AdsKindExt.RewardedComplete: return "rs";
                case AdsKindExt.RewardedFailed: return "rf";
                default: return "_";
            }
        }

        /// <summary>
        /// Gives the plain ad kind token used in the per-session ad count ids. Rewarded has the
        /// single token "r" here, and unknown kinds give "_".
        /// </summary>
        protected static string getAdsKindToken(AdsKind adsKind)
        {
            switch (adsKind)
            {
                case AdsKind.Banner: return "b";
                case AdsKind.Interstitial: return "i";
                case AdsKind.Rewarded: return "r";
                default: return "_";
            }
        }

        #endregion

        /// <summary>
        /// Builds funnel step ids keyed by the A/B token, plus a level or day number for the last
        /// two. With no test variable the token is "_", so the first-launch id becomes
        /// "_:Engagement:fl".
        /// </summary>
        public static class EngagementFunnel
        {
            #region Constants

            private const string EventType_FirstAppLaunch = "{0}:Engagement:fl";
            private const string EventType_FirstPlayButtonClick = "{0}:Engagement:fp";
            private const string EventType_FirstGameAtTheLevel = "{0}:Engagement:lvl_{1}";
            private const string EventType_GameDay = "{0}:Retention:r_{1}";

            #endregion

            #region Events

            public static void SendFirstAppLaunchEvent(string abTestToken)
            {
                sendEvent(string.Format(EventType_FirstAppLaunch, abTestToken));
            }

            public static void SendFirstPlayButtonClickEvent(string abTestToken)
            {
                sendEvent(string.Format(EventType_FirstPlayButtonClick, abTestToken));
            }

            /// <summary>
            /// Writes the index into the id, so level 3 gives "&lt;token&gt;:Engagement:lvl_3".
            /// Each level gets its own event id, and no value is sent.
            /// </summary>
            public static void SendFirstGameAtTheLevelEvent(string abTestToken, int levelIdex)
            {
                sendEvent(string.Format(EventType_FirstGameAtTheLevel, abTestToken, levelIdex));
            }

            /// <summary>
            /// The second argument fills the day slot of the Retention template: 7 gives
            /// "&lt;token&gt;:Retention:r_7".
            /// </summary>
            public static void SendGameDayEvent(string abTestToken, int levelIdex)
            {
                sendEvent(string.Format(EventType_GameDay, abTestToken, levelIdex));
            }

            #endregion
        }

        /// <summary>
        /// Only the per-session count carries a value; the revive and coins events are bare
        /// occurrences.
        /// </summary>
        public static class Ads
        {
            #region Constants

            private const string EventType_AdsKindShowPerSession = "{0}:Ads:adk:{1}";
            private const string EventType_AdsVideoForRevive = "{0}:Ads:vr";
            private const string EventType_AdsVideoForCoins = "{0}:Ads:vc";

            #endregion

            #region Events

            /// <summary>
            /// Turns the ad kind into its token through getAdsKindToken and sends the count as the
            /// event value, so 3 interstitials yield id "&lt;token&gt;:Ads:adk:i" with value 3.
            /// </summary>
            public static void SendAdsKindShowPerSessionEvent(string abTestToken, AdsKind adsKind, int count)
            {
                sendEvent(string.Format(EventType_AdsKindShowPerSession, abTestToken, getAdsKindToken(adsKind)), (float)count);
            }

            public static void SendAdsVideoForReviveEvent(string abTestToken)
            {
                sendEvent(string.Format(EventType_AdsVideoForRevive, abTestToken));
            }

            public static void SendAdsVideoForCoinsEvent(string abTestToken)
            {
                sendEvent(string.Format(EventType_AdsVideoForCoins, abTestToken));
            }

            #endregion
        }

        /// <summary>
        /// Splits the same measures into two families of ids, NewPl and OldPl, chosen on each call
        /// from the played-days count. A player's events move to the OldPl ids once the threshold
        /// is reached, without any stored flag.
        /// </summary>
        public static class UserActivity
        {
            #region Constants

            private const string EventType_SetsPerSession_NewUser = "{0}:NewPl:sc";
            private const string EventType_CoinsPerSession_NewUser = "{0}:NewPl:cc";
            private const string EventType_SetsPerDay_NewUser = "{0}:NewPl:scd";
            private const string EventType_CoinsPerDay_NewUser = "{0}:NewPl:ccd";
            private const string EventType_SessionsPerDay_NewUser = "{0}:NewPl:secd";
            private const string EventType_WeekAwardTake_NewUser = "{0}:NewPl:award";
            private const string EventType_WeekAwardTakeLast_NewUser = "{0}:NewPl:award_last";
            private const string EventType_WordQuestComplite_NewUser = "{0}:NewPl:quest";
            private const string EventType_BonusGameCoins_NewUser = "{0}:NewPl:bonus";

            private const string EventType_SetsPerSession_OldUser = "{0}:OldPl:sc";
            private const string EventType_CoinsPerSession_OldUser = "{0}:OldPl:cc";
            private const string EventType_SetsPerDay_OldUser = "{0}:OldPl:scd";
            private const string EventType_CoinsPerDay_OldUser = "{0}:OldPl:ccd";
            private const string EventType_SessionsPerDay_OldUser = "{0}:OldPl:secd";
            private const string EventType_WeekAwardTake_OldUser = "{0}:OldPl:award";
            private const string EventType_WeekAwardTakeLast_OldUser = "{0}:OldPl:award_last";
            private const string EventType_WordQuestComplite_OldUser = "{0}:OldPl:quest";
            private const string EventType_BonusGameCoins_OldUser = "{0}:OldPl:bonus";

            #endregion
            
            #region Events

            /// <summary>
            /// The threshold is inclusive: 9 played days counts as new, 10 as old.
            /// </summary>
            private static bool isOldUser(int userPlayedDaysCount)
            {
                return userPlayedDaysCount >= 10;
            }

            /// <summary>
            /// Picks the template by player age, then fills only the A/B slot; for example 12 days
            /// and count 4 give "&lt;token&gt;:OldPl:sc" with value 4. The other count senders
            /// below follow the same pattern.
            /// </summary>
            public static void SendSetsPerSessionEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_SetsPerSession_OldUser : EventType_SetsPerSession_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            public static void SendCoinsPerSessionEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_CoinsPerSession_OldUser : EventType_CoinsPerSession_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            public static void SendSetsPerDayEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_SetsPerDay_OldUser : EventType_SetsPerDay_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            public static void SendCoinsPerDayEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_CoinsPerDay_OldUser : EventType_CoinsPerDay_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            public static void SendSessionsPerDayEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_SessionsPerDay_OldUser : EventType_SessionsPerDay_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            /// <summary>
            /// Sends the bool as the event value, 1 when the award was taken and 0 otherwise, so
            /// both outcomes share one id.
            /// </summary>
            public static void SendTakeWeekAwardEvent(int userPlayedDaysCount, string abTestToken, bool taken)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_WeekAwardTake_OldUser : EventType_WeekAwardTake_NewUser;

                sendEvent(string.Format(template, abTestToken), taken ? 1 : 0);
            }

            /// <summary>
            /// Sends no value, so the event is a bare occurrence under the age-chosen id.
            /// </summary>
            public static void SendTakeWeekLastAwardEvent(int userPlayedDaysCount, string abTestToken)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_WeekAwardTakeLast_OldUser : EventType_WeekAwardTakeLast_NewUser;

                sendEvent(string.Format(template, abTestToken));
            }

            /// <summary>
            /// Sends success as 1 and failure as 0 under a single id.
            /// </summary>
            public static void SendWordQuestCompliteEvent(int userPlayedDaysCount, string abTestToken, bool success)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_WordQuestComplite_OldUser : EventType_WordQuestComplite_NewUser;

                sendEvent(string.Format(template, abTestToken), success ? 1 : 0);
            }

            public static void SendBonusGameCoinsEvent(int userPlayedDaysCount, string abTestToken, int count)
            {
                var oldUser = isOldUser(userPlayedDaysCount);
                var template = oldUser ? EventType_BonusGameCoins_OldUser : EventType_BonusGameCoins_NewUser;

                sendEvent(string.Format(template, abTestToken), count);
            }

            #endregion
        }

        /// <summary>
        /// Puts the level number in the second slot of each id, so each level forms its own group
        /// and the suffix names the measure.
        /// </summary>
        public static class Difficulty
        {
            #region Constants

            private const string EventType_LevelCompleteAttempts = "{0}:Difficulty:lvl_{1}:at";
            private const string EventType_LevelCompleteRevive = "{0}:Difficulty:lvl_{1}:res";
            private const string EventType_LevelCompleteTotalRevives = "{0}:Difficulty:lvl_{1}:reso";
            private const string EventType_GameOver = "{0}:Difficulty:lvl_{1}:fa";
            private const string EventType_Win = "{0}:Difficulty:lvl_{1}:w";
            private const string EventType_WinStars = "{0}:Difficulty:lvl_{1}:st";
            private const string EventType_Replay = "{0}:Difficulty:lvl_{1}:ret";

            #endregion

            #region Events

            public static void SendLevelCompleteAttemptsEvent(string abTestToken, int level, int count)
            {
                sendEvent(string.Format(EventType_LevelCompleteAttempts, abTestToken, level), count);
            }

            /// <summary>
            /// The revive flag becomes value 1 or 0.
            /// </summary>
            public static void SendLevelCompleteReviveEvent(string abTestToken, int level, bool revive)
            {
                sendEvent(string.Format(EventType_LevelCompleteRevive, abTestToken, level), revive ? 1 : 0);
            }

            public static void SendLevelCompleteTotalRevivesEvent(string abTestToken, int level, int count)
            {
                sendEvent(string.Format(EventType_LevelCompleteTotalRevives, abTestToken, level), count);
            }

            public static void SendGameOverEvent(string abTestToken, int level)
            {
                sendEvent(string.Format(EventType_GameOver, abTestToken, level));
            }

            public static void SendWinEvent(string abTestToken, int level)
            {
                sendEvent(string.Format(EventType_Win, abTestToken, level));
            }

            /// <summary>
            /// Sends the star count of the win as the value under the level's id.
            /// </summary>
            public static void SendWinStarsEvent(string abTestToken, int level, int count)
            {
                sendEvent(string.Format(EventType_WinStars, abTestToken, level), count);
            }

            public static void SendReplayEvent(string abTestToken, int level)
            {
                sendEvent(string.Format(EventType_Replay, abTestToken, level));
            }

            #endregion
        }

        public static class Shop
        {
            #region Constants

            private const string EventType_DiscountPackPurchase = "{0}:Purchase:pack";
            private const string EventType_PurchaseSkinPackInfo = "{0}:Purchase:skin_{1}";
            
            #endregion
            
            #region Events

            /// <summary>
            /// Value 1 marks a pack bought from the game-over offer, 0 any other screen.
            /// </summary>
            public static void SendDiscountPackPurchaseEvent(string abTestToken, bool gameoverOffer)
            {
                sendEvent(string.Format(EventType_DiscountPackPurchase, abTestToken), gameoverOffer ? 1 : 0);
            }

            /// <summary>
            /// Reports how many skins of the bought skin's pack the player already owns, encoding
            /// the count in the id itself rather than sending it as a value.
            /// </summary>
            public static void SendPurchaseSkinPackInfoEvent(string abTestToken, SkinType skinType)
            {
                var cSkinsCount = 0;
                var skinPackType = SkinTypeHelper.GetPackType(skinType);
                // Reads the current player's unlocked list; the bought skin may already be in it,
                // which is why the loop excludes it by type.
                var oldSkins = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.UnlockedSkins;
                foreach (var unlockedSkin in oldSkins)
                {
                    // Counts skins from the same pack other than the purchased one. Example: a
                    // pack holds A, B and C, the player owns A and C and buys B (listed or not),
                    // so the count is 2 and the id is "<token>:Purchase:skin_2".
                    if (skinType != unlockedSkin && skinPackType == SkinTypeHelper.GetPackType(unlockedSkin))
                    {
                        cSkinsCount ++;
                    }
                }
            
                // Passes no value argument, so the count lives only in the id.
                sendEvent(string.Format(EventType_PurchaseSkinPackInfo, abTestToken, cSkinsCount));
            }

            #endregion
        }

        /// <summary>
        /// Sends daily progress snapshots: the day number is part of the id and the progress count
        /// is the value.
        /// </summary>
        public static class ContentBurning
        {
            #region Constants

            private const string EventType_SkinProgress = "{0}:Burn:Day_{1}:sc";
            private const string EventType_LevelProgress = "{0}:Burn:Day_{1}:lvl";

            #endregion
            
            #region Events

            public static void SendSkinContentProgressEvent(string abTestToken, int day, int unlockedSkinsCount)
            {
                sendEvent(string.Format(EventType_SkinProgress, abTestToken, day), unlockedSkinsCount);
            }

            /// <summary>
            /// Example: day 3 with 5 levels reached gives "&lt;token&gt;:Burn:Day_3:lvl" with value
            /// 5.
            /// </summary>
            public static void SendLevelContentProgressEvent(string abTestToken, int day, int unlockedLevelsCount)
            {
                sendEvent(string.Format(EventType_LevelProgress, abTestToken, day), unlockedLevelsCount);
            }
            
            #endregion
        }
    }
}
