/*
 * Button that buys the no-ads product and hides itself once that product is owned, either at wake
 * or when a purchase event reports it.
 */
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonUI.Buttons.Base;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons
{
    /// <summary>
    /// Кнопка без рекламы.
    /// </summary>
    public class NoAdsButton : SimpleButton
    {
        /// <summary>
        /// Событие после <see cref="Awake"/>.
        /// </summary>
        private void Awake()
        {
            var noAdsPurchased =
                Singleton<
                    CreepPlayerManager
                >.Instance.CurrentPlayer.IsBuyedProduct(ProductType.NoAds);

            // If the product was already bought, the button is hidden at once.
            gameObject.SetActive(!noAdsPurchased);
            // The handler is attached even when the button was just hidden, so the event still
            // reaches it.
            BillingManager<CreepBillingManager>.Instance.OnOwnProduct += onOwnProduct;
        }

        /// <summary>
        /// Событие при нажатии на кнопку.
        /// </summary>
        protected override void onClick()
        {
            BillingManager<CreepBillingManager>.Instance.BuyProduct(ProductType.NoAds);
        }

        /// <summary>
        /// Событие успешного приобретения продукта.
        /// </summary>
        /// <param name="billingProduct">Купленный продукт.</param>
        private void onOwnProduct(BillingProduct billingProduct)
        {
            // The product's store identifier is mapped to a product type; any type other than
            // NoAds leaves the button visible.
            var productType = CreepBillingSettings.GetProductType(billingProduct.Definition.Id);

            if (productType == ProductType.NoAds)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
