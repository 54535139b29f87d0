using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;

namespace Assets.Scripts.CommonImpl.Ads.AdsRequests.Impl {
    /// <summary>
    /// Ожидает завршения обработки рекламного запроса
    /// </summary>
    public class AdsRequestWaitOperation : ISyncOperation, ILogContext {
        /// <summary>
        /// Ссылка на рекламный запрос
        /// </summary>
        private AdsRequest request;

        /// <summary>
        /// Ожидает завршения обработки рекламного запроса
        /// </summary>
        /// <param name="request">Рекламный запрос</param>
        public AdsRequestWaitOperation(AdsRequest request) {
            // A null request is allowed and counts as already complete.
            this.request = request;
        }

        /// <summary>
        /// Проверяет выполнена ли операция, true означает, что
        /// операция выполнена и следует перейти к следующему
        /// шагу, false означает, что операция еще не выполнена
        /// и следует повторить проверку позже.
        /// </summary>
        /// <returns>True - операция выполнена, false - операция не выполнена</returns>
        public bool IsComplete() {
            // Lets callers wait on a request that may be missing without blocking forever.
            if (request == null) {
                return true;
            }
            
            // Complete is the only finished state, so a failed request also ends the wait.
            return AdsRequestState.Complete == request.State;
        }
    }    
}
