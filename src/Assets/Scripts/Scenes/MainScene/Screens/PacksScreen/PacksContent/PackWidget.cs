/*
 * Shows one skin pack in the packs carousel with a background sketch, localized prices and one of
 * three purchase states. PacksCarousel calls Init once per pack and passes a callback, and the buy
 * button forwards this pack's type to that callback. RefreshPurchaseState reads billing prices and
 * the current player every time it runs, so PacksContentController calls it again through the
 * carousel after scrolls and purchases to keep the shown state current.
 */
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Scenes.TestScene.Widget;
using System;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;
using Assets.Scripts.Scenes.MainScene.Gameplay;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class PackWidget : MonoBehaviour
	{
		#region Fields
		[SerializeField] private UITexture texture;
		[SerializeField] private GameObject purchaseNormalContent;
		[SerializeField] private GameObject purchaseSaleContent;
		[SerializeField] private GameObject completeContent;

		[SerializeField] private UILabel packCost1;
		[SerializeField] private UILabel packCost2;
		[SerializeField] private UILabel packCostSale;

		/// <summary>
		/// Stays null until Init runs, so a buy click before Init does nothing.
		/// </summary>
		private Action<SkinPackType> onBuyPackButtonClick;
		#endregion

		#region Properties
		public SkinPackType PackType { get; private set; }
		#endregion

		#region Methods

		#region OnButtonClick
		public void OnBuyButtonClick()
		{
			if (null != onBuyPackButtonClick)
			{
				onBuyPackButtonClick(PackType);
			}
		}
		#endregion

		public void Init(SkinPackType packType, Action<SkinPackType> onBuyPackButtonClick)
		{
			PackType = packType;
			this.onBuyPackButtonClick = onBuyPackButtonClick;
			// The pack is mapped to a background style through SkinTypeHelper.PacksStyles, and
			// only the style's sketch texture and its tint are used.
			var style = SettingsSingleton<BackgroundStyleSingletone, BackgroundStyleSingletone.PathSettings>.Instance.GetStyle(SkinTypeHelper.PacksStyles[packType]);
			texture.mainTexture = style.BgSketch;
			texture.color = style.BgSketchColor;
			RefreshPurchaseState();
		}

		public void RefreshPurchaseState()
		{
			// The product for the true flag fills the sale label and the product for false fills
			// both normal labels, which matches the flag that OnPurchasePackButtonClick picks for
			// the stock pack.
			var packCost = BillingManager<CreepBillingManager>.Instance.GetProductLocalizedPriceString(ProductTypeHelper.GetPackProductType(PackType, true));
			var packCostAlt = BillingManager<CreepBillingManager>.Instance.GetProductLocalizedPriceString(ProductTypeHelper.GetPackProductType(PackType, false));
			packCost1.text = packCostAlt;
			packCost2.text = packCostAlt;
			packCostSale.text = packCost;
			var selected = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.StockSkinPack == PackType;
			var locked = SkinHelper.IsPackLocked(PackType);
			// Exactly one content is active at a time. A locked pack shows the sale content when
			// it is the player's stock pack and the normal content otherwise, and an unlocked pack
			// shows the complete content.
			purchaseNormalContent.SetActive(!selected && locked);
			purchaseSaleContent.SetActive(selected && locked);
			completeContent.SetActive(!locked);
		}
		#endregion
	}
}
