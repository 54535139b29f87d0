using System;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Ads;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;

namespace Assets.Scripts.CommonImpl.Ads.AdsRequests.Impl {
    /// <summary>
    /// Показывает баннерную рекламу
    /// </summary>
    public class ShowBannerAdsRequest : AdsRequest {

		/// <summary>
		/// Предоставляет результат следующего типа: true — успешно, false — неудача
		/// </summary>
		private Action<bool> responseCallback;
        
        /// <summary>
        /// Рекламный запрос на показ баннерной рекламы
        /// </summary>
		/// <param name="responseCallback">Предоставляет результат следующего типа: true — успешно, false — неудача</param>
		public ShowBannerAdsRequest(Action<bool> responseCallback = null) {
			// New requests start as NotStarted so the manager will start them when they reach the
			// head of the queue.
			State = AdsRequestState.NotStarted;
			this.responseCallback = responseCallback;
        }

		/// <summary>
		/// Тип рекламного запроса
		/// </summary>
		public override AdsRequestType Type {
			get { return AdsRequestType.ShowBanner; }
        }

		/// <summary>
		/// Состояние рекламного запроса
		/// </summary>
		public override AdsRequestState State { get; protected set; }

		/// <summary>
		/// Запускает рекламный запрос
		/// </summary>
		public override void Process() {
			// Set before any early return, so clearing cannot finish this request while the ad
			// call is pending.
			State = AdsRequestState.Processing;
			// Если мы уже показываем баннер, то ничего
            if (AdsManager.ShowedBannerProvider != AdsProviderType.Undefined) {
                // Only one banner may be shown at a time, so the current one has to be hidden
                // first.
                DebugController.Log(string.Format("#ads #{0} Warning! ShowBannerAdsRequest.Process() - canceled - you must close previous banner before show new banner : currentBannerProvider = {1}", AdsManager.ShowedBannerProvider, AdsManager.ShowedBannerProvider));
				complite(false);
                return;
            }

            // Получить провайдера, который ща покажет баннер
            var providerType = AdsSelectionStrategy.Instance.GetSelectedBannerType();
            // With no available provider, the request fails without calling the ads manager.
            if (providerType == AdsProviderType.Undefined) {
                DebugController.Log(string.Format("#ads #ads_banner Warning! ShowBannerAdsRequest.Process() - selected provider is null"));
                complite(false);
                return;
            }
			DebugController.Log(string.Format("#ads #ads_banner #{0} ShowBannerAdsRequest.Process() - start operation", providerType));
			AdsManager.ShowBannerAds(providerType, success => {
				if (success) {
                    // The provider is recorded only on success; a later hide request uses it to
                    // know which banner to close.
                    AdsManager.ShowedBannerProvider = providerType;
                }
				DebugController.Log(string.Format("#ads #ads_banner #{0} ShowBannerAdsRequest.Process() - response: success = {1}, ShowedBannerProvider = {2} ", providerType, success, AdsManager.ShowedBannerProvider));
                GlobalEventManager.Instance.Raise(new BannerViewEvent(BannerViewEventType.Show, success));
				complite(success);
            });
        }

		/// <summary>
		/// Завершает ожидающий рекламный запрос, если он не находится в обработке.
		/// </summary>
		/// <param name="success">Принудительно завершает запрос с указанным результатом</param>
		public override void StopIfNotProcessing(bool success) {
			// A running request is finished only by its ad response, so its callback fires once.
			if (State != AdsRequestState.Processing) {
				complite(success);
			}
        }

        private void complite(bool success) {
			if (responseCallback != null) {
				responseCallback(success);
			}
			State = AdsRequestState.Complete;
		}
    }    
}
