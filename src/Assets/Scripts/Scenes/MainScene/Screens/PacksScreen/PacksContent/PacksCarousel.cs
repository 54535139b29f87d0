/*
 * Fills a carousel with one PackWidget per supported pack type and reports selection and scrolling
 * to PacksContentController through three events. Init first returns any existing widgets to the
 * pool and only then takes new ones, so calling it again rebuilds the list instead of adding to
 * it. The items follow the order of SkinTypeHelper.SupportedPackTypes, and that order is what lets
 * the index lookups map carousel positions to pack types. actualizeItemState scales each widget by
 * its distance from the selection.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.TestScene.Widget;
using System;
using UnityEngine;
using Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.Widgets;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class PacksCarousel : MyCarousel<PackWidget>
	{
		#region Fields
		[SerializeField] private PackWidgetPull packsPool;
		[SerializeField] private Vector3 minScale = new Vector3(0.5f, 0.5f, 0.5f);
		[SerializeField] private Vector3 deltaScale = new Vector3(1f, 1f, 1f);
		#endregion

		#region Properties
		/// <summary>
		/// Set on every selection change before OnChangeSelectedPack fires, so handlers can already
		/// read the new value.
		/// </summary>
		public SkinPackType PackType { get; protected set; }
		#endregion

		#region Events
		public event Action<PackWidget> OnChangeSelectedPack;
		public event Action OnScrollStart;
		public event Action OnScrollEnd;
		#endregion

		#region Methods


		protected override void onChangeSelectedItem(PackWidget item, int previousIndex, int selectedIndex)
		{
			PackType = item.PackType;
			if (null != OnChangeSelectedPack)
			{
				OnChangeSelectedPack(item);
			}
		}

		protected override void onDragStarted()
		{
			if (null != OnScrollStart)
			{
				OnScrollStart();
			}
		}

		protected override void onStoppedMoving()
		{
			if (null != OnScrollEnd)
			{
				OnScrollEnd();
			}
		}

		public void Init(Action<SkinPackType> onPurchasePackButtonClick)
		{
			packsPool.Init();

			foreach (var item in items)
			{
				packsPool.ReleaseSlot(item);
			}
			items.Clear();

			foreach (var packType in SkinTypeHelper.SupportedPackTypes)
			{
				var packWidget = packsPool.TakeSlot();
				packWidget.Init(packType, onPurchasePackButtonClick);
				items.Add(packWidget);
			}

			// Hands the refilled list to the base carousel. The order here is the supported-pack
			// order that GetPackTypeByIndex and GetIndexByPackType rely on.
			Init(items);
		}

		public SkinPackType GetPackTypeByIndex(int index)
		{
			// An out-of-range index returns Undefined instead of throwing.
			return ListHelper.IsValidIndex(SkinTypeHelper.SupportedPackTypes, index) ? SkinTypeHelper.SupportedPackTypes[index] : SkinPackType.Undefined;
		}

		public int GetIndexByPackType(SkinPackType packType)
		{
			for (int i = 0; i < SkinTypeHelper.SupportedPackTypes.Count; i++)
			{
				if (SkinTypeHelper.SupportedPackTypes[i] == packType)
				{
					return i;
				}
			}
			// A result of -1 means the pack type is not in the supported list.
			return -1;
		}

		public void RefreshItemsState()
		{
			foreach (var item in items)
			{
				item.RefreshPurchaseState();
			}
		}

		#region Overrides
		protected override void actualizeItemState(PackWidget targetItem, CarouselItemState targetItemState)
		{
			// With the defaults, a SelectFactor of 0 gives a factor of 1 and a scale of 0.5 + 1 =
			// 1.5 on each axis. A SelectFactor of 2 or more clamps the factor to 0, which leaves
			// minScale at 0.5.
			var factor = targetItemState.SelectFactor >= 2 ? 0 : (2 - targetItemState.SelectFactor) / 2;
			var scale = minScale + deltaScale * factor;
			targetItem.transform.localScale = scale;
		}
		#endregion
		#endregion
	}
}
