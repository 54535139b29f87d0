/*
 * Displays one skin in a pooled UI slot. Setting SkinType swaps the sprite name and the animation
 * prefix to that skin's Stand pose, and Fade tints the sprite. ViewSkinSlotPull hands slots out of
 * its pool, reparents each one and resets its local scale and position, so a reused slot starts at
 * its new parent's origin.
 */
using UnityEngine;
using Assets.PriteLor.Scripts.Core.Collections;
using Assets.Scripts.Common.Skins;

namespace Assets.Scripts.Scenes.MainScene.Screens.GameOverScreen.SubContents
{
    public class ViewSkinSlot : MonoBehaviour
    {
        [SerializeField] private UISpriteAnimation skinAnimation;

        private SkinType skinType;
        public SkinType SkinType
        {
            get
            {
                return skinType;
            }
            set
            {
                skinType = value;
                // Sprite name and animation prefix both come from SkinMode.Stand, so the first
                // frame and the animation belong to the same new skin.
                skinAnimation.GetComponent<UISprite>().spriteName = SkinTypeHelper.GetSkinSpriteName(skinType, SkinMode.Stand);
                skinAnimation.namePrefix = SkinTypeHelper.GetSkinAnimationPrefix(skinType, SkinMode.Stand);
            }
        }

        private bool fade;
        public bool Fade
        {
            get
            {
                return fade;
            }
            set
            {
                fade = value;
                // A faded slot takes the serialized fadeColor; an unfaded one goes back to white,
                // which leaves the sprite untinted.
                skinAnimation.GetComponent<UISprite>().color = (value ? fadeColor : Color.white);
            }
        }

        [SerializeField] private Color fadeColor = Color.white;
    }

    public class ViewSkinSlotPull : ArgoPoolController<ViewSkinSlot>
    {
        public ViewSkinSlotPull() : base(false)
        { }

        public override int GetInitialPoolSize()
        {
            return 10;
        }

        public ViewSkinSlot TakeSlot(Transform parent)
        {
            ViewSkinSlot item = slotsPool.TakeSlot();
            // Setting Transform.parent keeps the world transform, so scale and local position are
            // reset afterwards to put the slot at the parent's origin at scale one.
            item.transform.parent = parent;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);
            return item;
        }
    }
}
