/*
 * Keeps a stack of popup screens and animates each change as one SyncScenario. ShowPopup pushes an
 * entry and hides the current top popup, or fades in the backdrop if there is none, then shows the
 * new popup. HidePopup pops the top entry and hides it, then reshows the popup beneath with its
 * saved context, or fades the backdrop out. Both ignore calls while the last transition is still
 * running. Initialize must run first: it builds the type-to-controller map, publishes Instance and
 * sets the first fade state.
 */
using System.Collections.Generic;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;
using ListHelper = Assets.PriteLor.Scripts.Core.Helpers.ListHelper;

namespace Assets.Scripts.Scenes.MainScene.Screens
{
    /// <summary>
    /// One stack entry. Context is kept so that a covered popup can be shown again with the same
    /// data when the popup above it is hidden.
    /// </summary>
    public class PopupStackItem
    {
        public ScreenType Type;

        public object Context;
    }

    public class PopupScreensManager : MonoBehaviour
    {
        [SerializeField] private List<ScreenController> screensList;
        [SerializeField] private UIWidget fade;

        /// <summary>
        /// Filled by Initialize from screensList and keyed by each controller's ScreenType.
        /// </summary>
        private Dictionary<ScreenType, IScreenController> screens;

        private Stack<PopupStackItem> popupStack = new Stack<PopupStackItem>();

        public static PopupScreensManager Instance { get; protected set; }

        /// <summary>
        /// Holds the last transition. While it is non-null and not complete, ShowPopup and
        /// HidePopup return without doing anything.
        /// </summary>
        private SyncScenario screenScenario = null;

        /// <summary>
        /// Stays null until the first assignment to Fade. That first assignment only records the
        /// value and plays no tween.
        /// </summary>
        private bool? fadeState = null;

        private SyncScenario fadeScenario;

        /// <summary>
        /// Reads false before the first set. A tween plays only when the value changes from a
        /// recorded state; setting the same value again just stores it.
        /// </summary>
        public bool Fade
        {
            get { return fadeState.HasValue ? fadeState.Value : false; }
            set
            {
                if (fadeState.HasValue && fadeState.Value != value)
                {
                    if (value)
                    {
                        // Fading in sets alpha to 0 before activating the object, then tweens
                        // alpha to 1 linearly over 0.5 seconds.
                        fadeScenario = SyncScenario.Play(fadeScenario, () => new SyncScenario(
                            new AlphaTween(fade, 0, TweenEndValueType.To),
                            new ActionScenarioItem(() =>
                            {
                                fade.gameObject.SetActive(true);
                            }),
                            new AlphaTween(fade, 1, 0.5f, EaseType.Linear)
                            ));
                    }
                    else
                    {
                        // Fading out tweens alpha to 0 over 0.5 seconds, then deactivates the
                        // object.
                        fadeScenario = SyncScenario.Play(fadeScenario, () => new SyncScenario(
                            new AlphaTween(fade, 0, 0.5f, EaseType.Linear),
                            new ActionScenarioItem(() =>
                            {
                                fade.gameObject.SetActive(false);
                            })
                            ));
                    }
                }

                fadeState = value;
            }
        }

        /// <summary>
        /// Calls Initialize on each listed screen and registers it. For a duplicate ScreenType, the
        /// error is logged and then Dictionary.Add throws ArgumentException for the repeated key.
        /// That ends Initialize before Instance is set.
        /// </summary>
        public void Initialize()
        {
            screens = new Dictionary<ScreenType, IScreenController>();
            foreach (ScreenController screen in screensList)
            {
                if (screens.ContainsKey(screen.ScreenType))
                {
                    DebugController.LogError("Error! PopupScreensManager.Initialize() - screen type dublicate : " + screen.ScreenType);
                }
                screen.Initialize();
                screens.Add(screen.ScreenType, screen);
            }

            Instance = this;

            // fadeState is still null at this point, so this stores false without running the
            // fade-out tween.
            Fade = false;
        }

        public void ShowPopup(ScreenType popupType, object popupContext = null)
        {
            // && binds tighter than ||, so either condition alone rejects the call: the requested
            // type is already on top, or a transition is still playing.
            if (!ListHelper.IsEmpty(popupStack) && popupStack.Peek().Type == popupType || screenScenario != null && !screenScenario.IsComplete())
            {
                return;
            }

            if (!screens.ContainsKey(popupType))
            {
                DebugController.LogError("Error! PopupScreensManager.ShowPopup() - unsupported screen type " + popupType);
                return;
            }

            // Read before the push, so this is the popup being covered, or null when no popup is
            // open.
            PopupStackItem hidePopup = ListHelper.IsEmpty(popupStack) ? null : popupStack.Peek();
            PopupStackItem showPopup = new PopupStackItem
            {
                Type = popupType,
                Context = popupContext
            };

            // The push happens before anything plays, so Peek already returns the new entry during
            // the transition.
            popupStack.Push(showPopup);

            // The Generate*Scenario calls below run now, while the list is built. A controller's
            // state is read at this point, and the action items run later in sequence.
            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>();
            // The covered popup is hidden with removeFromStack false, because its entry stays on
            // the stack to be reshown later.
            if (hidePopup != null)
            {
                items.AddRange(new List<ISyncScenarioItem>
                {
                    new ActionScenarioItem(() =>
                    {
                        onStartHideScreen(hidePopup, showPopup, false);
                    }),
                    screens[hidePopup.Type].GenerateHideScenario(false),
                    new ActionScenarioItem(() =>
                    {
                        onHideScreenComplite(hidePopup, showPopup, false);
                    })
                });
            }
            else
            {
                // No popup was open, so the backdrop fades in instead of a hide step.
                items.Add(new ActionScenarioItem(() =>
                {
                    Fade = true;
                }));
            }

            items.AddRange(new List<ISyncScenarioItem>
            {
                new ActionScenarioItem(() =>
                {
                    onStartShowScreen(hidePopup, showPopup, true);
                }),
                screens[showPopup.Type].GenerateShowScenario(showPopup.Context, true),
                new ActionScenarioItem(() =>
                {
                    onShowScreenComplite(hidePopup, showPopup, true);
                })
            });

            screenScenario = new SyncScenario(items);
            screenScenario.Play();
        }

        public void HidePopup()
        {
            // Does nothing when the stack is empty or a transition is still playing.
            if (ListHelper.IsEmpty(popupStack) || screenScenario != null && !screenScenario.IsComplete())
            {
                return;
            }

            // The entry is popped before the animation starts, so the next HidePopup after this
            // one completes targets the entry beneath.
            PopupStackItem hidePopup = popupStack.Pop();
            // The popup underneath is reshown with its stored context and addToStack false.
            PopupStackItem showPopup = ListHelper.IsEmpty(popupStack) ? null : popupStack.Peek();

            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>
            {
                new ActionScenarioItem(() =>
                {
                    onStartHideScreen(hidePopup, showPopup, true);
                }),
                screens[hidePopup.Type].GenerateHideScenario(true),
                new ActionScenarioItem(() =>
                {
                    onHideScreenComplite(hidePopup, showPopup, true);
                })
            };

            if (showPopup != null)
            {
                items.AddRange(new List<ISyncScenarioItem>
                {
                    new ActionScenarioItem(() =>
                    {
                        onStartShowScreen(hidePopup, showPopup, false);
                    }),
                    screens[showPopup.Type].GenerateShowScenario(showPopup.Context, false),
                    new ActionScenarioItem(() =>
                    {
                        onShowScreenComplite(hidePopup, showPopup, false);
                    })
                });
            }
            else
            {
                // The last popup was closed, so the backdrop fades out.
                items.Add(new ActionScenarioItem(() =>
                {
                    Fade = false;
                }));
            }

            screenScenario = new SyncScenario(items);
            screenScenario.Play();
        }

        private void onStartHideScreen(PopupStackItem hidePopup, PopupStackItem showPopup, bool removeFromStack)
        {
        }

        private void onHideScreenComplite(PopupStackItem hidePopup, PopupStackItem showPopup, bool removeFromStack)
        {
        }

        private void onStartShowScreen(PopupStackItem hidePopup, PopupStackItem showPopup, bool addToStack)
        {
        }

        private void onShowScreenComplite(PopupStackItem hidePopup, PopupStackItem showPopup, bool addToStack)
        {
        }
    }
}
