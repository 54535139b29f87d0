/*
 * Tracks per-level outcomes in the device analytics config. Game overs before a level's first win
 * add to its attempt and revive counters, and the first win reports those totals. Once a level is
 * in the completed set, wins and losses there both send a replay event instead.
 */
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics;
using Assets.Scripts.Scenes.MainScene;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup;
using Assets.Scripts.Scenes.MainScene.Gameplay.Presetup.Model;
using Assets.Scripts.Scenes.MainScene.Screens;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl
{
    public class DifficultyAnalyticsAspect : AnalyticsModuleAspect
    {
        #region Logic

        protected AnalyticsDifficultyConfig Config { get { return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Analytics.Difficulty; } }
        protected string AbToken { get { return getAbTestToken(); } }

        #endregion
        #region AOP

        /// <summary>
        /// Sends win and star events on every win; the branch below decides between
        /// first-completion totals and a replay.
        /// </summary>
        public override void onWin(DungeonPosition dungeonPosition, GameSessionData sessionData)
        {
            var level = PresetupLocations.Instance.GetPositionIndex(dungeonPosition);
            
            AnalyticsEvents.Difficulty.SendWinEvent(AbToken, level);
            AnalyticsEvents.Difficulty.SendWinStarsEvent(AbToken, level, sessionData.Stars);

            // Adding the level marks it completed, so this block runs once per level.
            if (!Config.CompleteLevels.Contains(level))
            {
                Config.CompleteLevels.Add(level);

                // Counts the game overs recorded before this win; the winning game itself isn't
                // added. Example: two losses then a win give 2.
                var attempts = Config.LevelCompleteAttempts.ContainsKey(level) ? Config.LevelCompleteAttempts[level] : 0;
                AnalyticsEvents.Difficulty.SendLevelCompleteAttemptsEvent(AbToken, level, attempts);

                // Unlike attempts, this adds the winning session's revive: earlier losses with 1
                // revive plus a win with a revive give 2.
                var totalRevives = Config.LevelCompleteRevives.ContainsKey(level) ? Config.LevelCompleteRevives[level] : 0;
                if (sessionData.Revive)
                {
                    totalRevives ++;
                }
                AnalyticsEvents.Difficulty.SendLevelCompleteTotalRevivesEvent(AbToken, level, totalRevives);

                AnalyticsEvents.Difficulty.SendLevelCompleteReviveEvent(AbToken, level, sessionData.Revive);
            }
            else
            {
                AnalyticsEvents.Difficulty.SendReplayEvent(AbToken, level);
            }
        }

        /// <summary>
        /// Records a failed attempt only while the level isn't completed yet; once completed, a
        /// loss counts as a replay.
        /// </summary>
        public override void onGameOver(DungeonPosition dungeonPosition, GameSessionData sessionData)
        {
            var level = PresetupLocations.Instance.GetPositionIndex(dungeonPosition);

            AnalyticsEvents.Difficulty.SendGameOverEvent(AbToken, level);

            if (!Config.CompleteLevels.Contains(level))
            {
                if (!Config.LevelCompleteAttempts.ContainsKey(level))
                {
                    Config.LevelCompleteAttempts.Add(level, 1);
                }
                else
                {
                    Config.LevelCompleteAttempts[level]++;
                }

                // Grows the revive counter only for sessions that used a revive, so the entry may
                // stay missing and the win then reads it as 0.
                if (sessionData.Revive)
                {
                    if (!Config.LevelCompleteRevives.ContainsKey(level))
                    {
                        Config.LevelCompleteRevives.Add(level, 1);
                    }
                    else
                    {
                        Config.LevelCompleteRevives[level]++;
                    }
                }
            }
            else
            {
                AnalyticsEvents.Difficulty.SendReplayEvent(AbToken, level);
            }
        }

        #endregion
    }
}
