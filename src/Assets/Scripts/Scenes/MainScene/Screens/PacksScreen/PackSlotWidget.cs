/*
 * Builds and shows one skin pack. Initialize takes a skin slot widget from the pool for each skin
 * in the pack, aligns them, sizes the background and sets PackType, then calls Refresh. Refresh
 * marks the slot of the current skin as selected, sets lock states, and shows the purchase widget
 * only for the player's stock pack. A global SkinSelectEvent listener moves the selection across
 * this pack's slots. The buy button unlocks every skin in the pack.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Events;
using Assets.DravonexFramework.Scripts.Core.Events.Core;
using Assets.DravonexFramework.Scripts.Core.Events.EventsModels;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.CommonImpl.Players;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.Widgets;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
    public class PackSlotWidget : MonoBehaviour
    {
        [SerializeField]
        private UILabel caption;
        [SerializeField]
        private UISprite substarate;
        [SerializeField]
        private SkinSlotsAligner slotsContainer;
        [SerializeField] 
        private PurchasePackWidget purchaseWidget;

        /// <summary>
        /// Base size set in Initialize, before the stock-pack extra height is added.
        /// </summary>
        private Vector2 size;

        /// <summary>
        /// Filled in Initialize; Refresh and the event handlers walk these slots.
        /// </summary>
        private List<SkinSlotWidget> slots = new List<SkinSlotWidget>();

        public SkinPackType PackType { get; protected set; }

        public Vector2 Size
        {
            get
            {
                Player player = CreepPlayerManager.Instance.CurrentPlayer;
                bool active = player.StockSkinPack == PackType;
                // The stock pack grows by 100 to make room for the purchase widget; for example, a
                // 600x300 pack reports 600x400.
                return size + new Vector2(0, active ? 100 : 0);
            } 
            protected set { size = value; }
        }

        public bool Locked
        {
            get
            {
                return SkinHelper.IsPackLocked(PackType);
            }
        }

        private void Awake()
        {
            // The listener lives from Awake until the object is destroyed.
            StandardEventsModels.LoadSubscriptionModel(gameObject, SubscriptionModel.AWAKE_DESTROY,
                 new GlobalGameEventListener<SkinSelectEvent>(onSkinSelectEvent));
        }

        private void onSkinSelectEvent(SkinSelectEvent e)
        {
            foreach (var slot in slots)
            {
                // Only the slot matching the event's skin stays selected; every other slot is
                // deselected.
                slot.Selected = e.SkinType == slot.SkinType; 
            }            
        }

        public void OnPackBuyButtonClick()
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;

            foreach (SkinSlotWidget slot in slots)
            {
                // The Contains check keeps a skin from being added to the unlocked list twice.
                if (!player.UnlockedSkins.Contains(slot.SkinType))
                    player.UnlockedSkins.Add(slot.SkinType);

                slot.Locked = false;
            }
            purchaseWidget.Hide();
        }

        public void Initialize(SkinSlotWidgetPull slotsPull, SkinPackType packType)
        {
            // The caption is the pack enum name in upper case.
            caption.text = string.Format("{0}", packType.ToString().ToUpper());

            var skinTypes = SkinTypeHelper.PacksContent[packType];
            foreach (var skinType in skinTypes)
            {
                SkinSlotWidget newSlot = slotsPull.TakeSlot(slotsContainer.transform);
                newSlot.SkinType = skinType;
                slots.Add(newSlot);
            }

            // The background height is the aligned content height plus 50; for example, content
            // 200 high gives 250.
            Vector2 size = slotsContainer.Align(slots);
            substarate.height = (int)size.y + 50;

            // PackType must be set before Refresh and before Size is read, because both compare it
            // with the player's stock pack.
            PackType = packType;

            // The local size declared above shadows the field; this setter is what stores the base
            // size.
            Size = new Vector2(substarate.width, substarate.height);

            Refresh();
        }

        public void Refresh()
        {
            Player player = CreepPlayerManager.Instance.CurrentPlayer;

            // Selection follows the player's current skin, and lock state comes from SkinHelper.
            bool active = player.StockSkinPack == PackType;
            foreach (SkinSlotWidget slot in slots)
            {
                slot.Selected = player.CurrentSkin == slot.SkinType;
                slot.Locked = SkinHelper.IsSkinLocked(slot.SkinType);
            }

            if (active)
            {
                purchaseWidget.Show(PackType);
            }
            else
            {
                purchaseWidget.Hide();
            }
        }
    }
}
