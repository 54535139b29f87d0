/*
 * Slides and scales a UI panel between three serialized poses: start, shown and hidden. The show
 * scenario waits showDelay and activates the object. It then snaps the object to the start pose
 * and tweens position and scale together to the shown pose. The hide scenario waits hideDelay,
 * snaps to the shown position, tweens to the hidden pose and then deactivates the object. Show and
 * Hide jump straight to the final position with no tween.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI
{

    public class ViewContent : MonoBehaviour
    {
        /// <summary>
        /// These are local-space positions: every MoveTween here uses TweenSpace.Local, and Show
        /// and Hide write localPosition.
        /// </summary>
        [SerializeField] private Vector3 StartPosition;
        [SerializeField] private Vector3 ShowPosition;
        [SerializeField] private Vector3 HidePosition;
        [SerializeField] private float showDelay;
        [SerializeField] private float hideDelay;

        [SerializeField] private EaseType showEaseType = EaseType.Linear;
        [SerializeField] private EaseType hideEaseType = EaseType.Linear;

        /// <summary>
        /// By default a show takes 0.3 s and a hide 0.2 s. The delays default to zero.
        /// </summary>
        [SerializeField] private float showDuration = 0.3f;
        [SerializeField] private float hideDuration = 0.2f;

        [SerializeField] private Vector3 startScale = new Vector3(1, 1, 1);
        [SerializeField] private Vector3 showScale = new Vector3(1, 1, 1);
        [SerializeField] private Vector3 hideScale = new Vector3(1, 1, 1);

        public SyncScenario GenerateShowScenario()
        {
            return new SyncScenario(
                new TimeWaiterScenarioItem(showDelay, true),

                new ActionScenarioItem(() =>
                {
                    // Activation comes after the delay, so the panel stays as it was until
                    // showDelay has passed.
                    gameObject.SetActive(true);
                }),

                new MoveTween(gameObject, StartPosition, TweenSpace.Local, TweenEndValueType.To),
                new ScaleTween(gameObject, startScale, TweenEndValueType.To),

                new CompositeItem(
                    new MoveTween(gameObject, ShowPosition, showDuration, showEaseType, TweenSpace.Local, TweenEndValueType.To),
                    new ScaleTween(gameObject, showScale, showDuration, showEaseType, TweenEndValueType.To)
                )
            );
        }

        /// <summary>
        /// Only the position is snapped to ShowPosition before the tween, so the scale tween starts
        /// from whatever scale the object has at that moment.
        /// </summary>
        public SyncScenario GenerateHideScenario()
        {
            return new SyncScenario(
                new TimeWaiterScenarioItem(hideDelay, true),

                new MoveTween(gameObject, ShowPosition, TweenSpace.Local, TweenEndValueType.To),

                new CompositeItem(
                    new MoveTween(gameObject, HidePosition, hideDuration, hideEaseType, TweenSpace.Local, TweenEndValueType.To),
                    new ScaleTween(gameObject, hideScale, hideDuration, hideEaseType, TweenEndValueType.To)
                ),

                new ActionScenarioItem(() => { gameObject.SetActive(false); })                
            );
        }

        public void Show()
        {
            // Sets the position but not the scale, so the scale stays where the last tween left
            // it.
            gameObject.transform.localPosition = ShowPosition;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            // Only the position is snapped here; the scale is left unchanged.
            gameObject.transform.localPosition = HidePosition;
            gameObject.SetActive(false);
        }
    }

}
