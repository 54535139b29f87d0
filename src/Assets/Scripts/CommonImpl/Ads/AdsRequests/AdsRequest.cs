using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Scripts.CommonImpl.Ads.AdsRequests {
    /// <summary>
    /// A request starts as NotStarted, becomes Processing inside Process and must end as Complete
    /// so the manager can dequeue it.
    /// </summary>
    public abstract class AdsRequest {
        /// <summary>
        /// Тип рекламного запроса
        /// </summary>
        public abstract AdsRequestType Type { get; }

        /// <summary>
        /// Состояние рекламного запроса
        /// </summary>
        public abstract AdsRequestState State { get; protected set; }

        /// <summary>
        /// Resolved on every access through the singleton, so requests hold no reference of their
        /// own.
        /// </summary>
        public CreepAdsManager AdsManager {
            get { return Singleton<CreepAdsManager>.Instance; }
        }

        /// <summary>
        /// Запускает рекламный запрос
        /// </summary>
        public abstract void Process();

        /// <summary>
        /// Завершает ожидающий рекламный запрос.
        /// Если запрос уже находится в обработке,
        /// то игнорирует вызов.
        /// </summary>
        /// <param name="success">Принудительно завершает запрос с указанным результатом</param>
        public abstract void StopIfNotProcessing(bool success);
    }
}
