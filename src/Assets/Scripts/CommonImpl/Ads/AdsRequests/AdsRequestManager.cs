using Assets.PriteLor.Scripts.Core.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.CommonImpl.Ads.AdsRequests {
    /// <summary>
    /// Менеджер рекламных запросов
    /// </summary>
    public class AdsRequestManager {
        /// <summary>
        /// Очередь на запуск рекламных запросов
        /// </summary>
        private Queue<AdsRequest> requestsQueue = new Queue<AdsRequest>();

        /// <summary>
        /// Последний запрос добавленный в очередь.
        /// Необходимо для предотвращения обработки
        /// запросов с одинаковым типом в очереди.
        /// </summary>
        private AdsRequestType lastRequestType;

        /// <summary>
        /// Менеджер запросов рекламы
        /// </summary>
        public AdsRequestManager() {
        }

        /// <summary>
        /// Обновление запросов ожидающих выполнения.
        /// Для продолжения обработки очереди необходимо
        /// выполнять этот акт обновления как можно чаще.
        /// </summary>
        public void Update() {
            // Если запроса в процессе нет, то,
            // в порядке очереди, запускаем следующий запрос.
            if (!requestsQueue.IsEmpty()) {
                // A head that is already Processing is left alone, so only one request runs at a
                // time.
                if (requestsQueue.Peek().State == AdsRequestState.NotStarted) {
                    // Из очереди обрабатывается только последний запрос,
                    // все предшествующие ему запросы завершаются без обработки.

                    // Проверяем, является ли текущий запрос в очереди последним
                    var lastQueueRequest = requestsQueue.Last();

                    // The head is the newest request only when no older one is left, and then it
                    // is run. Otherwise every older request is finished, with success only if its
                    // type matches, and the newest is kept for the next update.
                    if (requestsQueue.Peek() == lastQueueRequest) {
                        // Запускаем первый в очереди рекламный запрос на обработку
                        requestsQueue.Peek().Process();
                    } else {
                        // Если текущий запрос не последний в очереди,
                        // то завершаем все ожидающие запросы.
                        requestsQueue = new Queue<AdsRequest>(requestsQueue.Take(requestsQueue.Count - 1));
                        clearRequestsQueue(lastQueueRequest.Type);
                        requestsQueue.Enqueue(lastQueueRequest);
                    }
                } else if (requestsQueue.Peek().State == AdsRequestState.Complete) {
                    // Когда запрос будет завершен, он будет удален из очереди.
                    requestsQueue.Dequeue();

                    // Необходимо повторно проверить очередь и обработать следующей запрос.
                    // Обеспечивает мгновенную обработку без возможного ожидания следующего
                    // подхода к обработке запросов.
                    Update();
                }
            }
        }

        /// <summary>
        /// Добавляет рекламный запрос в очередь на его обработку
        /// </summary>
        /// <param name="request">Рекламный запрос для обработки</param>
        public void Process(AdsRequest request) {
            // Предотвращает добавление нескольких запросов одного типа,
            // стоящих в очереди один за другим.
            if (lastRequestType == request.Type) {
                // Only a type different from the previously accepted one is queued, so a show
                // after a show is finished at once with success, even after the first has finished.
                request.StopIfNotProcessing(true);
                return;
            }

            // Назначаем последний добавленный в очередь запрос
            lastRequestType = request.Type;

            // Добавление запроса в очередь на его обработку
            requestsQueue.Enqueue(request);
        }

        /// <summary>
        /// Очищает очередь, завершая все ожидающие запросы.
        /// Запросы совпадающего типа завершаются с успехом.
        /// </summary>
        /// <param name="targetRequestType">Тип запроса, завершаемого с успехом</param>
        private void clearRequestsQueue(AdsRequestType targetRequestType) {
            // Завершение ожидающих обработки запросов
            foreach (var request in requestsQueue) {
                // StopIfNotProcessing finishes only requests that are not running, so a request in
                // progress is never cut short here.
                request.StopIfNotProcessing(targetRequestType == request.Type);
            }

            // Очистка очереди
            requestsQueue.Clear();
        }
    }
}
