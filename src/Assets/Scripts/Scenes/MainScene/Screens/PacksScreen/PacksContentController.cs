/*
 * Drives the packs screen's two carousels, the name labels and the purchase and select buttons,
 * and starts purchases through the billing manager. Initialization runs once, from Start or from
 * the first Refresh, whichever comes first. It fills both carousels and subscribes to their events
 * and to the billing manager's owned-product event. Selecting a pack refills the skins carousel
 * with that pack's skins, and selecting a skin updates the skin's name and price. The buttons are
 * hidden while either carousel scrolls and are restored from the skin's lock state when scrolling
 * stops. Owned products unlock the matching skin widgets and refresh the buttons and the pack
 * widgets.
 */
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.Billing.Items;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent;
using UnityEngine;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.Scripts.CommonImpl.AOP;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
	public class PacksContentController : MonoBehaviour
	{
		#region Fields
		[SerializeField] private PacksCarousel packsCarousel;
		[SerializeField] private SkinsCarousel skinsCarousel;

		[SerializeField] private GameObject skinSelectContent;
		[SerializeField] private GameObject skinPurchaseContent;
		[SerializeField] private GameObject packPurchaseContent;
		[SerializeField] private GameObject packPurchaseSaleContent;

		[SerializeField] private UILabel selectedPackName;
		[SerializeField] private UILabel selectedPackNameShadow;

		[SerializeField] private UILabel selectedSkinName;
		[SerializeField] private UILabel selectedSkinNameShadow;

		[SerializeField] private UILabel skinCost;

		/// <summary>
		/// Guards initialize so that Start and Refresh together run it only once.
		/// </summary>
		private bool init;
		#endregion

		#region Properties
		/// <summary>
		/// Both properties read the carousels' last selection, so they report what the player is
		/// currently looking at.
		/// </summary>
		public SkinPackType PackType { get { return packsCarousel.PackType; } }
		public SkinType SkinType { get { return skinsCarousel.SkinType; } }
		#endregion

		#region Methods

		private void Start()
		{
			if (!init)
			{
				init = true;
				initialize();
			}

		}

		#region Packs events
		private void onPackScrollStart()
		{
			skinPurchaseContent.SetActive(false);
			skinSelectContent.SetActive(false);
			// Hidden while the packs scroll and shown again in onPackScrollEnd, because a pack
			// change in between can refill the skins carousel.
			selectedSkinName.gameObject.SetActive(false);
		}

		private void onChangeSelectedPack(PackWidget pack)
		{
			selectedPackName.text = pack != null ? SkinTypeHelper.GetPackName(pack.PackType) : string.Empty;
			selectedPackNameShadow.text = pack != null ? SkinTypeHelper.GetPackName(pack.PackType) : string.Empty;
			// The skins carousel is refilled only when a pack is selected.
			if (pack != null)
				skinsCarousel.Init(pack.PackType);
			// Every pack change moves the skins carousel to index 2, the same start index that
			// Refresh uses when only a pack is given.
			skinsCarousel.MoveToIndex(2);
		}

		private void onPackScrollEnd()
		{
			// refreshButtons also refreshes every pack widget's purchase state.
			refreshButtons();
			selectedSkinName.gameObject.SetActive(true);
		}
		#endregion

		#region Skins events
		private void onSkinScrollStart()
		{
			skinPurchaseContent.SetActive(false);
			skinSelectContent.SetActive(false);
		}

		private void onChangeSelectedSkin(SkinWidget skin)
		{
			CreepsSoundProvider.PlaySound(SoundType.Scroll);
			selectedSkinName.text = skin != null ? SkinTypeHelper.GetSkinName(skin.SkinType) : string.Empty;
			selectedSkinNameShadow.text = skin != null ? SkinTypeHelper.GetSkinName(skin.SkinType) : string.Empty;
			// The price is read from billing on every change, using the skin's own product.
			skinCost.text = BillingManager<CreepBillingManager>.Instance.GetProductLocalizedPriceString(ProductTypeHelper.GetSkinProductType(skin.SkinType));
		}
		private void onSkinScrollEnd()
		{
			// Applies the same button rule as refreshButtons but does not refresh the pack
			// widgets, because a skin scroll leaves the pack unchanged.
			bool locked = SkinHelper.IsSkinLocked(SkinType);
			skinPurchaseContent.SetActive(locked);
			skinSelectContent.SetActive(!locked);
		}

		#endregion

		#region Billing
		private void onPurchase(BillingProduct billingProduct)
		{
			// A null product maps to Undefined, which matches neither branch below, so it is
			// ignored.
			var type = billingProduct != null ? CreepBillingSettings.GetProductType(billingProduct.Definition.Id) : ProductType.Undefined;

			if (ProductTypeHelper.IsPackProductType(type))
			{
				var packType = ProductTypeHelper.GetProductPackType(type);
				// The advice call runs only while the screen is active and only for the true-flag
				// product, the one PackWidget prices in its sale label. The unlock below runs for
				// either product.
				if (gameObject.activeInHierarchy && type == ProductTypeHelper.GetPackProductType(packType, true))
				{
					AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.SailPackPurchase, packType, ScreenType.Packs);
				}

				onPackPurchase(packType);
				return;
			}

			if (ProductTypeHelper.IsSkinProductType(type))
			{
				var skinType = ProductTypeHelper.GetProductSkinType(type);
				onSkinPurchase(skinType);
				return;
			}
		}

		private void onPackPurchase(SkinPackType packType)
		{
			// Skins that are not in the current skins carousel get index -1 and no widget, so only
			// the widgets of the pack on display are unlocked here. Other packs read their lock
			// state from SkinHelper on their next Init.
			foreach (var skinType in SkinTypeHelper.PacksContent[packType])
			{
				var skinWidget = skinsCarousel.GetObjectByIndex(skinsCarousel.GetIndexBySkinType(skinType));
				if (null != skinWidget)
					skinWidget.Locked = false;
			}
			// Item states are refreshed after Locked changes, because SkinWidget.Locked alone does
			// not apply the lock rule that Selected does.
			skinsCarousel.ActualizeItemsStates();
			refreshButtons();
		}

		private void onSkinPurchase(SkinType skinType)
		{
			var skinSlot = skinsCarousel.GetObjectByIndex(skinsCarousel.GetIndexBySkinType(skinType));
			if (null != skinSlot)
				skinSlot.Locked = false;
			skinsCarousel.ActualizeItemsStates();
			refreshButtons();
		}
		#endregion

		public void OnPurchaseSkinButtonClick()
		{
			// Only a locked skin starts a purchase, and a skin whose product type is Undefined is
			// skipped.
			if (SkinHelper.IsSkinLocked(SkinType))
			{
				var productType = ProductTypeHelper.GetSkinProductType(SkinType);
				if (productType != ProductType.Undefined)
				{
					BillingManager<CreepBillingManager>.Instance.BuyProduct(productType);
				}
			}
		}

		public void OnPurchasePackButtonClick()
		{
			OnPurchasePackButtonClick(PackType);
		}

		public void OnPurchasePackButtonClick(SkinPackType packType)
		{
			if (SkinHelper.IsPackLocked(packType))
			{
				// The true-flag product is bought when this pack is the player's stock pack, which
				// matches the price PackWidget shows for it.
				var productType = ProductTypeHelper.GetPackProductType(packType, Singleton<CreepPlayerManager>.Instance.CurrentPlayer.StockSkinPack == packType);
				if (productType != ProductType.Undefined)
				{
					BillingManager<CreepBillingManager>.Instance.BuyProduct(productType);
				}
			}
		}

		/// <summary>
		/// A skin takes priority over a pack. For example, Refresh(selectedSkinType: X) moves the
		/// packs carousel to X's pack and the skins carousel to X's index. With only a pack given,
		/// the skins carousel goes to index 2. With neither, the player's current skin is used.
		/// </summary>
		public void Refresh(SkinPackType selectedPackType = SkinPackType.Undefined, SkinType selectedSkinType = SkinType.Undefined)
		{
			if (!init)
			{
				init = true;
				initialize();
			}

			int packIndex = 0;
			int skinIndex = 2;

			if (selectedSkinType != SkinType.Undefined)
			{
				packIndex = packsCarousel.GetIndexByPackType(SkinTypeHelper.GetPackType(selectedSkinType));
				packsCarousel.MoveToIndex(packIndex);
				// Searches the skins carousel's current pack, so the skin is found only once that
				// carousel holds the skin's pack; otherwise the result is -1.
				skinIndex = skinsCarousel.GetIndexBySkinType(selectedSkinType);
			}
			else if (selectedPackType != SkinPackType.Undefined)
			{
				packIndex = packsCarousel.GetIndexByPackType(selectedPackType);
				packsCarousel.MoveToIndex(packIndex);
				skinIndex = 2;
			}
			else
			{
				packIndex = packsCarousel.GetIndexByPackType(SkinTypeHelper.GetPackType(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.CurrentSkin));
				packsCarousel.MoveToIndex(packIndex);
				skinIndex = skinsCarousel.GetIndexBySkinType(Singleton<CreepPlayerManager>.Instance.CurrentPlayer.CurrentSkin);
			}

			skinsCarousel.MoveToIndex(skinIndex);


			refreshButtons();
		}

		private void initialize()
		{
			var skinType = Singleton<CreepPlayerManager>.Instance.CurrentPlayer.CurrentSkin;
			var packType = SkinTypeHelper.GetPackType(skinType);

			// The callback is the overload that takes a pack type, so each PackWidget's buy button
			// buys its own pack rather than the selected one.
			packsCarousel.Init(OnPurchasePackButtonClick);
			// Handlers are attached after Init, so nothing that Init raises reaches them.
			packsCarousel.OnScrollStart += onPackScrollStart;
			packsCarousel.OnChangeSelectedPack += onChangeSelectedPack;
			packsCarousel.OnScrollEnd += onPackScrollEnd;

			// A skin of no pack (the default one) shows the pack the carousel starts on.
			skinsCarousel.Init(packType != SkinPackType.Undefined ? packType : packsCarousel.PackType);
			skinsCarousel.OnScrollStart += onSkinScrollStart;
			skinsCarousel.OnChangeSelectedSkin += onChangeSelectedSkin;
			skinsCarousel.OnScrollEnd += onSkinScrollEnd;

			BillingManager<CreepBillingManager>.Instance.OnOwnProduct += onPurchase;
		}

		private void refreshButtons()
		{
			bool locked = SkinHelper.IsSkinLocked(SkinType);
			skinPurchaseContent.SetActive(locked);
			skinSelectContent.SetActive(!locked);
			packsCarousel.RefreshItemsState();
		}

		#endregion
	}
}
