using DravonexFramework;
using Assets.PriteLor.Scripts.Core.Configuration;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Datas.Files;
using Assets.Scripts.Common.Datas.Files.AnalyticsFileConfigs;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl {
    /// <summary>
    /// Список событий Growth:daily_activity
    /// </summary>
    public class UserActivityAnalyticsAspect : AnalyticsModuleAspect {
        // Сеты за сессию
        private int setsPerSession;
        // Монеты за сессию
        private int coinsPerSession;

        /// <summary>
        /// Read on every access, so the values always come from the current device file and are
        /// never cached in this aspect.
        /// </summary>
        protected AnalyticsUserActivityConfig Config {
            get { return DeviceConfigSingleton<DeviceFileSingleton>.Instance.Analytics.UserActivity; }
        }

        protected string AbToken {
            get { return getAbTestToken(); }
        }

        /// <summary>
        /// A launch opens a session just as a resume does, so day rollover and the session count
        /// are handled in one place.
        /// </summary>
        public override void onApplicationLaunch(bool firstLaunch) {
            onStartSession();
        }

        /// <summary>
        /// A resume opens a new session and a pause closes it, so each foreground stretch counts as
        /// one session.
        /// </summary>
        public override void onApplicationPause(bool pause) {
            if (!pause) {
                onStartSession();
            } else {
                onEndSession();
            }
        }

        /// <summary>
        /// Начало/возобновление сессии пользователя
        /// </summary>
        private void onStartSession() {
            // Обнуляем сеты за сессию
            setsPerSession = 0;

            // Обнуляем монеты за сессию
            coinsPerSession = 0;

            // Если сменился день, то шлем статистику за пройденный день
            if (Config.StatisticDay != Config.PassedDays) {
                // Количетво сетов за день
                AnalyticsEvents.UserActivity.SendSetsPerDayEvent(Config.StatisticDay, AbToken, Config.StatisticSetsPerDay);

                // Количество монет за день
                AnalyticsEvents.UserActivity.SendCoinsPerDayEvent(Config.StatisticDay, AbToken, Config.StatisticCoinsPerDay);

                // Количество сессий за день
                AnalyticsEvents.UserActivity.SendSessionsPerDayEvent(Config.StatisticDay, AbToken, Config.StatisticSessionsPerDay);

                // Устанавливаем новый день
                Config.StatisticDay = Config.PassedDays;
                // The day counters are reset only after the previous day's totals have been sent,
                // so those totals are reported before they are lost.
                Config.StatisticSetsPerDay = 0;
                Config.StatisticCoinsPerDay = 0;
                Config.StatisticSessionsPerDay = 0;
            }


            // Если сменился день ежедневных наград, то шлем за прошедший день
            if (Config.WeekAwardDay != Config.PassedDays) {
                // Проверка забрал ли игрок ежедневную награду
                AnalyticsEvents.UserActivity.SendTakeWeekAwardEvent(Config.WeekAwardDay, AbToken, Config.WeekAwardTaken);

                // Актуализируем ежедневную награду
                Singleton<CreepPlayerManager>.Instance.CurrentPlayer.WeekAward.Actualize();
                // The day is stamped after Actualize, so the index stored next reflects the week
                // award state for the new day.
                Config.WeekAwardDay = Config.PassedDays;
                // DaysCounter is shifted down by one so it matches the index passed to
                // onTakeDayAward; a counter of 3 gives index 2.
                Config.WeekAwardDayIndex = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.WeekAward.DaysCounter - 1;
                // Cleared for the new day; it becomes true only when the award with the stored
                // index is taken.
                Config.WeekAwardTaken = false;
            }

            // Считаем количество сессий за день
            Config.StatisticSessionsPerDay++;
        }

        /// <summary>
        /// Конец сессии пользователя
        /// </summary>
        private void onEndSession() {
            // Сеты за сессию
            AnalyticsEvents.UserActivity.SendSetsPerSessionEvent(Config.PassedDays, AbToken, setsPerSession);

            // Монеты
            AnalyticsEvents.UserActivity.SendCoinsPerSessionEvent(Config.PassedDays, AbToken, coinsPerSession);

            // Обнуляем сеты и монеты за сессию
            setsPerSession = 0;
            // The session counters are cleared on pause so a resume does not add to totals that
            // have already been sent.
            coinsPerSession = 0;
        }

        /// <summary>
        /// Событие старта уровня
        /// </summary>
        public override void onGameStart() {
            // The per-session count is reset by both session start and session end; the per-day
            // count below survives until the day changes.
            setsPerSession++;

            // Считаем количество сетов за день
            Config.StatisticSetsPerDay++;
        }

        /// <summary>
        /// Событие получения монет
        /// </summary>
        public override void onTakeCoins(int coins) {
            // The coins are added as passed, without checks, so a negative amount lowers both
            // totals.
            coinsPerSession += coins;

            // Считаем количество монет за день
            Config.StatisticCoinsPerDay += coins;
        }

        /// <summary>
        /// Событие получения ежедневной награды
        /// </summary>
        public override void onTakeDayAward(int index) {
            // Only the award matching today's index marks the day as taken; other indices leave
            // the flag unchanged.
            if (index == Config.WeekAwardDayIndex) {
                Config.WeekAwardTaken = true;
            }

            // Забрал ли игрок последнюю ежедневную награду
            if (index == 4) {
                // This event is sent on every call with index 4, whether or not it matches today's
                // index.
                AnalyticsEvents.UserActivity.SendTakeWeekLastAwardEvent(Config.PassedDays, AbToken);
            }
        }

        /// <summary>
        /// Событие проверки слова
        /// </summary>
        public override void onWordQuestComplite(bool success) {
            //Игрок разгадал слово или не разгадал
            AnalyticsEvents.UserActivity.SendWordQuestCompliteEvent(Config.PassedDays, AbToken, success);
        }

        /// <summary>
        /// Событие итога бонусного режима
        /// </summary>
        public override void onBonusModeComplite(int coins) {
            //Сколько монет получил игрок в бонусной игре
            AnalyticsEvents.UserActivity.SendBonusGameCoinsEvent(Config.PassedDays, AbToken, coins);
        }
    }
}
