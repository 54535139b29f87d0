/*
 * Shows one skin in a pack. The static picture shows while the slot is unselected and the
 * animation while it is selected; a lock overlay marks locked skins. A click raises a global
 * SkinSelectEvent for an unlocked skin, which PackSlotWidget listens to, or a SkinUnlockEvent
 * carrying the widget itself for a locked one. The click then plays a short bounce.
 */
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.Events.Impl.GlobalEvents;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Screens.PacksScreen
{
    public class SkinSelectEvent : GlobalGameEvent
    {
        public SkinType SkinType { get; protected set; }

        public SkinSelectEvent(SkinType skinType)
        {
            SkinType = skinType;
        }
    }

    /// <summary>
    /// Carries the clicked slot so a handler can reach its skin type and lock state.
    /// </summary>
    public class SkinUnlockEvent : GlobalGameEvent
    {
        public SkinSlotWidget Skin { get; protected set; }

        public SkinUnlockEvent(SkinSlotWidget skin)
        {
            Skin = skin;
        }
    }

    public class SkinSlotWidget : MonoBehaviour
    {
        [SerializeField]
        private UISprite skinPicture;
        [SerializeField]
        private UISpriteAnimation skinAnimation;
        [SerializeField]
        private GameObject lockPicture;

        private SkinType skinType;
        private bool selected;
        private bool locked;

        private SyncScenario animScenario;

        public SkinType SkinType
        {
            get
            {
                return skinType;
            }
            set
            {
                skinType = value;

                // The still picture and the animation's base sprite both use the stand sprite;
                // namePrefix selects the animation frames.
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

                // Exactly one of the picture and the animation is active at a time.
                skinPicture.gameObject.SetActive(!selected);
                skinAnimation.gameObject.SetActive(selected);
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
            }
        }

        public void OnClick()
        {
            if(!Locked)
            {
                GlobalEventManager.Instance.Raise(new SkinSelectEvent(SkinType));
            }
            else
            {
                GlobalEventManager.Instance.Raise(new SkinUnlockEvent(this));
            }

            // Any running bounce is stopped first so two scale tweens never drive the same object.
            if(animScenario != null)
            {
                animScenario.Stop();
            }

            animScenario = generateSelectScenario();

            animScenario.Play();       
        }

        private SyncScenario generateSelectScenario()
        {
            // The lock overlay, or the whole slot when unlocked, scales to 1.2 over 0.2 s and back
            // to 1 over 0.1 s; which target is used is decided when the scenario is built.
            return new SyncScenario(new ScaleTween(Locked ? lockPicture : gameObject, new Vector3(1.2F, 1.2F, 1.2F), 0.2F), new ScaleTween(Locked ? lockPicture : gameObject, new Vector3(1, 1, 1), 0.1F));
        }
    }
}
