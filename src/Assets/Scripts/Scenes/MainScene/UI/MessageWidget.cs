/*
 * Plays a one-shot banner animation on a hidden message widget and picks one of two scripted
 * sequences by message type. Each call builds scenario items that set the start pose, choose which
 * content child is visible, activate the widget and then tween it. The items are wrapped in a
 * SyncScenario and started through SyncScenario.Play. The result goes into animScenario, so the
 * next call hands it back in.
 */
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.Scenes.MainScene.UI
{
    public class MessageWidget : MonoBehaviour
    {
        [SerializeField] private UIWidget message;
        [SerializeField] private GameObject bonusGameContent;
        [SerializeField] private GameObject bossContent;

        /// <summary>
        /// Holds the scenario last returned by SyncScenario.Play; it is null until the first
        /// ShowMessage call.
        /// </summary>
        private SyncScenario animScenario;

        private void Awake()
        {
            // The widget starts hidden and is only activated by an item inside a scenario, after
            // its start pose has been applied.
            message.gameObject.SetActive(false);
        }

        public void ShowMessage(MessageWidgetItemType messageType)
        {
            if (messageType == MessageWidgetItemType.BonusGame)
            {
                // In the bonus-game sequence the alpha fades in over 0.2 s, holds for 1.5 s and
                // fades out over 0.3 s. That adds up to 2 s, the same length as the parallel scale
                // from 0.6 to 1, so both finish together.
                animScenario = SyncScenario.Play(animScenario, () =>
                {
                    ISyncScenarioItem[] items =
                    {
                        new MoveTween(message, new Vector3(0f, 300f, 0f), TweenSpace.Local),
                        new AlphaTween(message, 0f, TweenEndValueType.To),
                        new ActionScenarioItem(() =>
                        {
                            // messageType is always BonusGame in this branch, so this shows the
                            // bonus content and hides the boss content.
                            bonusGameContent.SetActive(MessageWidgetItemType.BonusGame == messageType);
                            bossContent.SetActive(MessageWidgetItemType.Boss == messageType);
                            message.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                        }),
                        new ActionScenarioItem(() => { message.gameObject.SetActive(true); }),
                        new CompositeItem(new ISyncScenarioItem[]
                        {
                            new SyncScenario(new ISyncScenarioItem[]
                            {
                                new AlphaTween(message, 1f, 0.2f, EaseType.Linear),
                                new TimeWaiterScenarioItem(1.5f),
                                new AlphaTween(message, 0f, 0.3f, EaseType.Linear)
                            }),
                            new ScaleTween(message, new Vector3(1f, 1f, 1f), 2f, EaseType.Linear)
                        })
                    };
                    return new SyncScenario(items);
                });
            }
            else
            {
                // This branch runs for every type other than BonusGame and plays the BossArrival
                // sound for each of them. The widget enters from x -1000 while scaling up from 0,
                // lands at x -30 with a BackOut overshoot and waits 0.8 s. It then fades and
                // shrinks over 0.5 s while moving to x 1000 over 1 s.
                animScenario = SyncScenario.Play(animScenario, () =>
                {
                    ISyncScenarioItem[] items =
                    {
                        new MoveTween(message, new Vector3(-1000f, 100f, 0f), TweenSpace.Local),
                        new AlphaTween(message, 1f, TweenEndValueType.To),
                        new ActionScenarioItem(() =>
                        {
                            bonusGameContent.SetActive(MessageWidgetItemType.BonusGame == messageType);
                            // Boss content is shown only when the type is exactly Boss; any other
                            // non-bonus type plays this sequence with both content children
                            // hidden.
                            bossContent.SetActive(MessageWidgetItemType.Boss == messageType);
                            message.transform.localScale = new Vector3(0f, 0f, 0f);
                        }),
                        new ActionScenarioItem(() => { message.gameObject.SetActive(true); }),
                        new ActionScenarioItem(() => { CreepsSoundProvider.PlaySound(SoundType.BossArrival); }),
                        new CompositeItem(new ISyncScenarioItem[]
                        {
                            new ScaleTween(message, new Vector3(1f, 1f, 1f), 0.5f, EaseType.Linear),
                            new MoveTween(message, new Vector3(-30f, 100f, 0f), 0.6f, EaseType.BackOut)
                        }),
                        new TimeWaiterScenarioItem(0.8f),
                        new CompositeItem(new ISyncScenarioItem[]
                        {
                            new AlphaTween(message, 0f, 0.5f, EaseType.Linear),
                            new ScaleTween(message, new Vector3(0.5f, 0.5f, 0.5f), 0.5f, EaseType.Linear),
                            new MoveTween(message, new Vector3(1000f, 100f, 0f), 1f, EaseType.Linear)
                        })
                    };
                    return new SyncScenario(items);
                });
            }
        }
    }
}
