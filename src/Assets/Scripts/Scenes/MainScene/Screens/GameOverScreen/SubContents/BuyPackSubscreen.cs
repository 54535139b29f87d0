/*
 * Shows one skin pack offer on the game-over screen: the pack's skins laid out from a pooled slot
 * set, plus its sale and normal localized prices. Show picks the pack and passes it to show. While
 * trial games remain, that is the pack holding the trial skin; otherwise it is a random locked
 * pack. show stores packType and packProductType, which onOwnProduct compares against billing
 * ownership events. Hide resets both to Undefined, after which onOwnProduct ignores every event.
 */
using System;
using UnityEngine;
using DravonexFramework;
using Assets.Extensions.Dravonex.ArgoVarServer;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.Billing;
using Assets.DravonexFramework.Scripts.Core.AOP;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Common.ServerVarSingletones;
using Assets.Scripts.Common.ServerVarSingletones.GameConfigs;
using Assets.Scripts.CommonImpl.AOP;
using Assets.Scripts.CommonImpl.Billing;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.Widgets;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class BuyPackSubscreen: GameOverSubscreen
    {
        [SerializeField]
        private ViewSkinSlotPull slotsPull;

        [SerializeField]
        private SkinSlotsAligner slotsContainer;

        [SerializeField]
        private UILabel normalPriceLabel;

        [SerializeField]
        private UILabel salePriceLabel;

        private SkinPackType packType;
        private ProductType packProductType;
        private List<ViewSkinSlot> slots = new List<ViewSkinSlot>();
        private DateTime targetTime;
        private float timer;

        /// <summary>
        /// The first lambda adds the ownership handler and the second removes it;
        /// LoadSubscriptionModel with ENABLE_DISABLE decides when each one runs.
        /// </summary>
        private void Awake()
        {
            gameObject.LoadSubscriptionModel(SubscriptionModel.ENABLE_DISABLE, new ActionListener(() =>
            {
                BillingManager<CreepBillingManager>.Instance.OnOwnProduct += onOwnProduct;
            }, () =>
            {
            	BillingManager<CreepBillingManager>.Instance.OnOwnProduct -= onOwnProduct;
        	}));
        }

        /// <summary>
        /// Reacts only when the owned product maps to the ProductType this subscreen offers; the
        /// Undefined check blocks a match while no pack is set. The sale-pack AOP advice fires only
        /// if the subscreen is still active in the hierarchy, but the Packs screen opens either
        /// way, with Levels and the bought pack in its context.
        /// </summary>
        private void onOwnProduct(Assets.DravonexFramework.Scripts.Core.Billing.Items.BillingProduct product)
        {
            if (packProductType != ProductType.Undefined && packProductType == CreepBillingSettings.GetProductType(product.Definition.Id))
            {
                if (gameObject.activeInHierarchy)
                {
                    AOPManager<CreepAOP, CreepJoinPoint>.Instance.Advice(CreepJoinPoint.SailPackPurchase, packType, ScreenType.GameOver);
                }

                ScreensManager.Instance.ShowScreen(ScreenType.Packs, new PacksScreenContext(ScreenType.Levels, packType));
            }
        }

    	/// <summary>
    	/// Buys only packs that are still locked. The product type is resolved as in show: the
    	/// stock variant when this pack equals the player's StockSkinPack, the other one otherwise.
    	/// An Undefined result sends no purchase request.
    	/// </summary>
    	public void OnBuyButtonClick()
    	{
            if (SkinHelper.IsPackLocked(packType))
	    	{
	    		ProductType productType = ProductTypeHelper.GetPackProductType(packType,
                    packType == Singleton<CreepPlayerManager>.Instance.CurrentPlayer.StockSkinPack);
	    		if (productType != ProductType.Undefined)
	    		{
                    BillingManager<CreepBillingManager>.Instance.BuyProduct(productType);
	    		}
	    	}
    	}

    	public override GameOverSubscreenType SubscreenType
		{
			get
			{
				return GameOverSubscreenType.BuyPack;
			}
		}

		public override void Show()
    	{
            Player player = Singleton<CreepPlayerManager>.Instance.CurrentPlayer;
            GameConfig config = ServerVarSingleton<GameConfigSingleton, GameConfig>.Instance.GameConfig;
            // The stock end time is the player's stock start time plus the configured stock
            // duration.
            targetTime = player.StockDateTime + config.StockDuration;

            // With trial games left, the offered pack is the one holding the trial skin, and show
            // highlights that skin; otherwise no skin is highlighted.
            if (player.TrialSkinRemain > 0)
            {
                show(SkinTypeHelper.GetPackType(player.TrialSkin), player.TrialSkin);
            }
            else
            {
                List<SkinPackType> weeksPacks = SkinHelper.GetLockedPacks();

                if (!ListHelper.IsEmpty(weeksPacks))
                {
                    // Random.Range with int arguments excludes the upper bound, so the index stays
                    // within 0..Count-1.
                    show(weeksPacks[UnityEngine.Random.Range(0, weeksPacks.Count)], SkinType.Undefined);
                }
                else
                {
                    // If every pack is unlocked, the error is logged and Famous is offered anyway,
                    // so the subscreen still has a pack to show.
                    DebugController.LogError("Fatal Error! BuyPackSubscreen.Show() - all packs unlocks.");
                    show(SkinPackType.Famous, SkinType.Undefined);
                }
            }

    		gameObject.SetActive(true);
    	}
    	
    	public override void Hide()
    	{
    		gameObject.SetActive(false);
            packType = SkinPackType.Undefined;
            packProductType = ProductType.Undefined;
    	}

        /// <summary>
        /// Rebuilds the slot row from scratch. Each slot from the previous call goes back to the
        /// pool before one slot per skin in the pack is taken, so repeated Show calls do not pile
        /// up slots. The trial skin is drawn at scale 1.2 and unfaded, the others at 0.9 and faded.
        /// </summary>
        public void show(SkinPackType packType, SkinType trialSkin)
        {
            this.packType = packType;
            packProductType = ProductTypeHelper.GetPackProductType(packType,
                packType == Singleton<CreepPlayerManager>.Instance.CurrentPlayer.StockSkinPack);
            
            foreach (ViewSkinSlot slot in slots)
            {
                slotsPull.ReleaseSlot(slot);
            }
            slots.Clear();
            List<SkinType> pack = SkinTypeHelper.PacksContent[packType];

            foreach (SkinType skinType in pack)
            {
                ViewSkinSlot slot = slotsPull.TakeSlot(slotsContainer.transform);
                slot.SkinType = skinType;
                slot.transform.localScale = skinType == trialSkin ? new Vector3(1.2f, 1.2f, 1.2f) : new Vector3(0.9f, 0.9f, 0.9f);
                slot.Fade = skinType != trialSkin;
                slots.Add(slot);
            }

            // Align runs after every slot is added, so it lays out the final count.
            slotsContainer.Align(slots);

            // The second argument picks the variant, true for the sale label and false for the
            // normal label, no matter whether this pack is the current stock pack.
            salePriceLabel.text = BillingManager<CreepBillingManager>.Instance.GetProductLocalizedPriceString(
                ProductTypeHelper.GetPackProductType(packType, true));
            normalPriceLabel.text = BillingManager<CreepBillingManager>.Instance.GetProductLocalizedPriceString(
                ProductTypeHelper.GetPackProductType(packType, false));
        }
    }
}
