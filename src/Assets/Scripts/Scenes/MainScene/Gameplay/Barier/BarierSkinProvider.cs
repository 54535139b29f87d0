/*
 * Shows a barrier block's skin through a sprite animation and makes it blink while the current
 * player is in god mode. Setting SkinType stores the value and sets the sprite name and animation
 * prefix for the Stand mode from SkinTypeHelper.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.Scripts.Common.Skins;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.Gameplay.Barier
{
    public class BarierSkinProvider : MonoBehaviour
    {
        [SerializeField] private UISpriteAnimation spriteAnimation;
        private SkinType skinType;
        private SyncScenario blinkScenario;

        void Update()
        {
            // A new blink starts only after the last one completes, so it repeats for as long as
            // GodMode stays true. Once GodMode ends, the running blink plays out and no more
            // start.
            if (CreepPlayerManager.Instance.CurrentPlayer.GodMode && SyncScenario.IsComplete(blinkScenario))
            {
                blinkScenario = SyncScenario.Play(blinkScenario, () =>
                {
                    // Dips to alpha 0.2 and back to 1 three times, 0.1 s per step, for 0.6 s per
                    // blink, and always ends fully opaque.
                    return new SyncScenario(
                        new AlphaTween(spriteAnimation.gameObject, 0.2f, 0.1f),
                        new AlphaTween(spriteAnimation.gameObject, 1, 0.1f),
                        new AlphaTween(spriteAnimation.gameObject, 0.2f, 0.1f),
                        new AlphaTween(spriteAnimation.gameObject, 1, 0.1f),
                        new AlphaTween(spriteAnimation.gameObject, 0.2f, 0.1f),
                        new AlphaTween(spriteAnimation.gameObject, 1, 0.1f)
                    );
                });
            }
        }

        public SkinType SkinType
        {
            get { return skinType; }
            set
            {
                skinType = value;
                // Both the still sprite and the animation prefix use SkinMode.Stand, so a skin
                // change always shows the standing look.
                spriteAnimation.GetComponent<UISprite>().spriteName =
                    SkinTypeHelper.GetSkinSpriteName(value, SkinMode.Stand);
                spriteAnimation.namePrefix =
                    SkinTypeHelper.GetSkinAnimationPrefix(value, SkinMode.Stand);
            }
        }
    }
}
