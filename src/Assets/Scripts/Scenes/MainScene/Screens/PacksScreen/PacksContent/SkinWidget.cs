/*
 * Shows one skin in the skins carousel either as a static Stand sprite or as its Stand animation,
 * with a lock overlay on top. SkinsCarousel sets SkinType, Locked and Selected in that order when
 * it fills the carousel. It later sets Selected again from each item's carousel state, and that
 * decides whether the animation plays.
 */
using Assets.Scripts.Common.Skins;
using Assets.Scripts.Scenes.MainScene.Gameplay;
using UnityEngine;
using Assets.Scripts.Common.Models.Skins;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen.PacksContent
{
	public class SkinWidget : MonoBehaviour
	{
		#region Fields

		[SerializeField] UISprite skinPicture;
		[SerializeField] UISpriteAnimation skinAnimation;
		[SerializeField] private GameObject lockPicture;

		private SkinType skinType;
		private bool selected;
		private bool locked;
		#endregion

		#region Properties
		public SkinType SkinType
		{
			get
			{
				return skinType;
			}
			set
			{
				skinType = value;
				// The static sprite and the animation's own sprite both start on the Stand sprite,
				// and the prefix selects the animation frames.
				skinPicture.spriteName = SkinTypeHelper.GetSkinSpriteName(skinType, SkinMode.Stand);
				skinAnimation.GetComponent<UISprite>().spriteName = SkinTypeHelper.GetSkinSpriteName(skinType, SkinMode.Stand);
				skinAnimation.namePrefix = SkinTypeHelper.GetSkinAnimationPrefix(skinType, SkinMode.Stand);
			}
		}

		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
				// A locked skin never animates; it keeps the static picture even while it is
				// selected.
				if (!Locked)
				{
					skinPicture.gameObject.SetActive(!selected);
					skinAnimation.gameObject.SetActive(selected);
				}
				else
				{
					skinPicture.gameObject.SetActive(true);
					skinAnimation.gameObject.SetActive(false);
				}
			}
		}

		public bool Locked
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
				lockPicture.SetActive(locked);
				// Here the picture and the animation are switched by selected alone. The locked
				// rule in Selected takes effect the next time Selected is set.
				skinPicture.gameObject.SetActive(!selected);
				skinAnimation.gameObject.SetActive(selected);
			}
		}
		#endregion

	}
}
