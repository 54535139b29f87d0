using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Extensions.Dravonex;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Common.Datas.ServerVars;
using Assets.Scripts.Common.Datas.ServerVars.MonetizationConfigs;
using Assets.Scripts.CommonUI.AnimatonProviders;

using UnityEngine;

namespace Assets.Scripts.CommonUI
{
    /// <summary>
    /// Контейнер, который меняет свое положение в зависимости от того, видна ли плашка.
    /// </summary>
    public class BanerViewDependedContent : MonoBehaviour
    {
        /// <summary>
        /// Позиция для варианта без плашки.
        /// </summary>
        [SerializeField]
        private Vector3 withoutBanerPos = new Vector3(0, 0, 0);

        /// <summary>
        /// Позиция для варианта с плашкой.
        /// </summary>
        [SerializeField]
        private Vector3 withBanerPos = new Vector3(0, -80, 0);

        /// <summary>
        /// Сценарий позиционирования.
        /// </summary>
        private SyncScenario posScenario;

        /// <summary>
        /// Событие после <see cref="Awake"/>.
        /// </summary>
        private void Awake()
        {
            // The position is set before the purchase subscription, so the content starts in the
            // right place even if no purchase event ever arrives.
            Refresh();
            BillingManager<CreepBillingManager>.Instance.OnOwnProduct += onPurchase;
        }

        /// <summary>
        /// Событие после покупки продукта.
        /// </summary>
        /// <param name="billingProduct">Купленный продукт.</param>
        private void onPurchase(BillingProduct billingProduct)
        {
            // Для случая если купили NoAds - для бесшовного позиционирования плашки вне экрана
            var type = null != billingProduct
                           ? CreepBillingSettings.GetProductType(billingProduct.Definition.Id)
                           : ProductType.Undefined;
            
            // Only a NoAds purchase moves the content. A null product maps to Undefined and is
            // ignored.
            if (type == ProductType.NoAds)
                Refresh();
        }

        /// <summary>
        /// Обновление.
        /// </summary>
        public void Refresh()
        {
            // The banner setting comes from the server-side monetization config. The singleton
            // must be available by Awake.
            var adsSelectionStrategyConfig =
                Assets.Extensions.Dravonex.ArgoVarServer.ServerVarSingleton<MonetizationServerVarSingleton, MonetizationConfig>.Instance
                    .MonetizationConfig.SelectionStrategyConfig;

            // With banners enabled, the ads manager decides between the two positions. The move
            // takes 0.3 s.
            if (adsSelectionStrategyConfig.IsBannerEnabled())
            {
                // Если баннер включен - позиция зависит от того, показывается ли реклама
                posScenario = SyncScenario.Play(posScenario, () => new SyncScenario(
                    new MoveTween
                        (gameObject, Singleton<CreepAdsManager>.Instance.AdsEnable ? withBanerPos : withoutBanerPos, 0.3f))
                );
            }
            else
            {
                // Passing the previous scenario to Play lets it replace a move already running,
                // instead of running a second one alongside.
                posScenario = SyncScenario.
                    Play(
                        posScenario,
                        () => new SyncScenario(new MoveTween
                                                   (gameObject, withoutBanerPos, 0.3f)));
            }
        }
    }
}
