/*
 * A popup that offers one skin slot for purchase. Show stores the slot, points the preview at its
 * skin and subscribes to owned-product notifications. The purchase button starts billing for the
 * skin when the player does not own it yet. The subscription stays in place after Hide, so a
 * purchase that completes later still unlocks the slot.
 */
using System;
using System.Linq;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Scenes.MainScene.Gameplay.Barier;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
	public class SkinPurchasePopup : MonoBehaviour
	{
		[SerializeField] private BarierSkinProvider skinProvider;
		private SkinSlotWidget skin;

		public void OnCloseButtonCllick()
		{
			Hide();
		}

		public void OnPurchseButtonCllick()
		{
			var player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
			// Ownership is checked against the player's UnlockedSkins list, and the popup hides
			// whether or not a purchase starts.
			if(!player.UnlockedSkins.Contains(skin.SkinType))
			{
				var productType = ProductTypeHelper.GetSkinProductType(skin.SkinType);
				if (productType != ProductType.Undefined)
				{
					BillingManager<CreepBillingManager>.Instance.BuyProduct(productType);
				}
			}
			Hide();
		}

		private void onOwnProduct(BillingProduct billingProduct)
		{
			if (billingProduct == null || skin == null)
				return;
			var type = CreepBillingSettings.GetProductType(billingProduct.Definition.Id);
			// Unlocks the slot only when the owned product is this slot's skin product.
			if (ProductTypeHelper.IsSkinProductType(type) && ProductTypeHelper.GetProductSkinType(type) == skin.SkinType)
				skin.Locked = false;
		}

		public void Show(SkinSlotWidget skin)
		{
			this.skin = skin;
			// Removing the handler before adding it keeps a single subscription when Show is
			// called more than once.
			BillingManager<CreepBillingManager>.Instance.OnOwnProduct -= onOwnProduct;
			BillingManager<CreepBillingManager>.Instance.OnOwnProduct += onOwnProduct;
			skinProvider.SkinType = skin.SkinType;
			this.gameObject.SetActive(true);
		}

		public void Hide()
		{
			this.gameObject.SetActive(false);
		}
	}
}
