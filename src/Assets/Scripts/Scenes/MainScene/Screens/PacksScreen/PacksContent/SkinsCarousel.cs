/*
 * Fills a carousel with one SkinWidget per skin of a chosen pack and reports selection and
 * scrolling through three public delegate fields. Init releases the current widgets back to the
 * pool, stores the pack, and builds new widgets that carry each skin's lock state. Because of
 * this, every lookup by index or by skin type refers to the pack from the latest Init.
 * actualizeItemState scales each widget by its distance from the selection and passes the selected
 * flag down, which switches the widget between its picture and its animation.
 */
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.Scripts.Common.Models.Skins;
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using Assets.Scripts.Scenes.TestScene.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class SkinsCarousel : MyCarousel<SkinWidget>
	{
		#region Fields
		[SerializeField] SkinWidgetPull skinsPool;
		/// <summary>
		/// These are plain delegate fields rather than events, so any holder can replace or invoke
		/// them. PacksContentController only adds handlers to them.
		/// </summary>
		public Action<SkinWidget> OnChangeSelectedSkin;
		public Action OnScrollStart;
		public Action OnScrollEnd;

		[SerializeField] private Vector3 minScale = new Vector3(0.5f,0.5f,0.5f);
		[SerializeField] private Vector3 deltaScale = new Vector3(1.2f,1.2f,1.2f);
		#endregion

		#region Properties
		public SkinPackType PackType { get; protected set; }
		public SkinType SkinType { get; protected set; }

		public List<SkinType> AvalibleSkinTypes
		{
			get
			{
				// A pack missing from PacksContent yields a new empty list. In that case Init
				// builds no widgets and the lookups return Undefined or -1.
				return SkinTypeHelper.PacksContent.ContainsKey(PackType) ? SkinTypeHelper.PacksContent[PackType] : new List<SkinType>();
			}
		}
		#endregion

		#region Methods
		protected override void onChangeSelectedItem(SkinWidget item, int previousIndex, int selectedIndex)
		{
			// Stored before OnChangeSelectedSkin fires, so PacksContentController.SkinType already
			// reports the new skin inside the handler.
			SkinType = item.SkinType;
			if (null != OnChangeSelectedSkin)
			{
				OnChangeSelectedSkin(item);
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

		public void Init(SkinPackType packType)
		{
			skinsPool.Init();
			PackType = packType;
			foreach (var item in items)
			{
				skinsPool.ReleaseSlot(item);
			}
			items.Clear();

			foreach (var skinType in AvalibleSkinTypes)
			{
				var skinWidget = skinsPool.TakeSlot();
				skinWidget.SkinType = skinType;
				skinWidget.Locked = SkinHelper.IsSkinLocked(skinType);
				// Starts false; actualizeItemState later overwrites it from the item's carousel
				// state.
				skinWidget.Selected = false;
				items.Add(skinWidget);
			}

			Init(items);
		}

		public SkinType GetSkinTypeByIndex(int index)
		{
			var skins = AvalibleSkinTypes;
			return ListHelper.IsValidIndex(skins, index) ? skins[index] : SkinType.Undefined;
		}

		public int GetIndexBySkinType(SkinType skinType)
		{
			var skins = AvalibleSkinTypes;
			for (int i = 0; i < skins.Count; i++)
			{
				if (skins[i] == skinType)
				{
					return i;
				}
			}
			return -1;
		}
		#region Overrides
		protected override void actualizeItemState(SkinWidget targetItem, CarouselItemState targetItemState)
		{
			// With the defaults, a SelectFactor of 0 gives a scale of 0.5 + 1.2 = 1.7 on each
			// axis, and a SelectFactor of 2 or more gives 0.5.
			var factor = targetItemState.SelectFactor >= 2 ? 0 : (2 - targetItemState.SelectFactor) / 2;
			var scale = minScale + deltaScale * factor;
			targetItem.transform.localScale = scale;
			targetItem.Selected = targetItemState.Sellected;
		}
		#endregion
		#endregion
	}
}
