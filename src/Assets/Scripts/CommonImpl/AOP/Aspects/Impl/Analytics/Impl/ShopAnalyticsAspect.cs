/*
 * Forwards store purchases to the shop analytics events. Each sale pack purchase is sent with
 * whether it happened on the game-over screen, and each skin product with the owned-skin count for
 * that skin's pack.
 */
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Scenes.MainScene.Screens;

namespace Assets.Scripts.CommonImpl.AOP.Aspects.Impl.Analytics.Impl
{
    public class ShopAnalyticsAspect : AnalyticsModuleAspect
    {
        #region Logic

        protected string AbToken { get { return getAbTestToken(); } }

        #endregion
        #region AOP

        public override void onSailPackPurchase(SkinPackType packType, ScreenType purchaseScreen)
        {
            AnalyticsEvents.Shop.SendDiscountPackPurchaseEvent(AbToken, ScreenType.GameOver == purchaseScreen);
        }

        /// <summary>
        /// Converts a skin product to its skin type and lets the shop event count the rest of that
        /// skin's pack.
        /// </summary>
        public override void onPurchase(ProductType productType)
        {
            // Non-skin products send nothing.
            if (ProductTypeHelper.IsSkinProductType(productType))
            {
                var skinType = ProductTypeHelper.GetProductSkinType(productType);
                AnalyticsEvents.Shop.SendPurchaseSkinPackInfoEvent(AbToken, skinType);
            }
        }
        
        #endregion
    }
}
