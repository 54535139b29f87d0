using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.Scripts.CommonImpl.Ads.AdsRequests.Impl {
    /// <summary>
    /// Скрывает баннерную рекламу
    /// </summary>
    public class HideBannerAdsRequest : AdsRequest {

		/// <summary>
		/// Предоставляет результат следующего типа: true — успешно, false — неудача
		/// </summary>
		private Action<bool> responseCallback;
        
        /// <summary>
        /// Рекламный запрос на скрытие баннерной рекламы
        /// </summary>
		/// <param name="responseCallback">Предоставляет результат следующего типа: true — успешно, false — неудача</param>
		public HideBannerAdsRequest(Action<bool> responseCallback = null) {
			// New requests start as NotStarted so the manager will start them when they reach the
			// head of the queue.
			State = AdsRequestState.NotStarted;
			this.responseCallback = responseCallback;
        }

		/// <summary>
		/// Тип рекламного запроса
		/// </summary>
		public override AdsRequestType Type {
			get { return AdsRequestType.HideBanner; }
        }

		/// <summary>
		/// Состояние рекламного запроса
		/// </summary>
		public override AdsRequestState State { get; protected set; }

			/// <summary>
			/// Запускает рекламный запрос
			/// </summary>
		public override void Process() {
			// Set before any early return, so the manager's clearing cannot finish this request
			// while it runs.
			State = AdsRequestState.Processing;
            // With no banner shown there is nothing to hide, so the request ends with failure.
            if (AdsManager.ShowedBannerProvider == AdsProviderType.Undefined) {
                DebugController.Log(string.Format("#ads #ads_banner Warning! HideBannerAdsRequest.Process() - canceled - banner already hidden"));
			    complite(false);
			    return;
            }
			DebugController.Log(string.Format("#ads #ads_banner #{0} HideBannerAdsRequest.Process() - start operation", AdsManager.ShowedBannerProvider));
			AdsManager.HideBannerAds(AdsManager.ShowedBannerProvider, success => {
				DebugController.Log(string.Format("#ads #ads_banner #{0} HideBannerAdsRequest.Process() - response: success = {1}", AdsManager.ShowedBannerProvider, success));
				if (success) {
					// The provider is cleared only on success, so a failed hide leaves the banner
					// recorded as shown.
					AdsManager.ShowedBannerProvider = AdsProviderType.Undefined;
                }
                GlobalEventManager.Instance.Raise(new BannerViewEvent(BannerViewEventType.Hide, success));
				complite(success);
			});
        }

		/// <summary>
		/// Завершает ожидающий рекламный запрос, если он не находится в обработке.
		/// </summary>
		/// <param name="success">Принудительно завершает запрос с указанным результатом</param>
		public override void StopIfNotProcessing(bool success) {
			// Stopping a request that is running would fire its callback twice, once here and once
			// from the ad response.
			if (State != AdsRequestState.Processing) {
				complite(success);
			}
        }

        /// <summary>
        /// The callback runs before State becomes Complete, so while it runs the request is still
        /// seen as unfinished.
        /// </summary>
        private void complite(bool success) {
			if (responseCallback != null) {
				responseCallback(success);
			}
			State = AdsRequestState.Complete;
		}
    }    
}
