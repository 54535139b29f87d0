/*
 * Animated panel button that squashes its scale and plays a chosen sound on press, and on click
 * runs a named callback, optionally after that sound's coroutine ends. Awake captures the default
 * scale and each child widget's alpha. Press, bounce, hide and show animations all scale from or
 * back to that baseline. Show and Hide also toggle the idle bounce, and both return scenario items
 * so ButtonsPanelController can wait on every button at once. The soundCoroutine field carries
 * state from the latest press to the next click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.Audio;
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects.GenericTweenObjects;
using Assets.PriteLor.Scripts.UI.Widgets.AnimatedWidgets;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core;

namespace Assets.DravonexFramework.Scripts.UI.Widgets.Buttons
{
    public class StandardButtonWidget : AnimatedWidgetBase, ButtonsPanelController.IButtonsPanelElement
    {
        /// <summary>
        /// Delay in seconds before Show's alpha fade starts; the same delay is passed to
        /// AnimationsHelper.Show.
        /// </summary>
        public float StartWaiteTime;

        [ChooseFromRegisteredList(typeof(UISounds), null)]
        public string OnPressSound = "None";

        /// <summary>
        /// Press deformation factor: with 0.05, a press stretches width to 1.05 times the default
        /// and squashes height to 0.975 times.
        /// </summary>
        public float PressScale = 0.05f;
        /// <summary>
        /// Multiplier for the idle bounce: one pose stretches only Y by this factor and the other
        /// stretches only X.
        /// </summary>
        public float DefaultBounsScale = 1.07f;
        /// <summary>
        /// Hide shrinks toward defaultScale times this value, so 0.8 ends at 80 percent of the
        /// captured scale.
        /// </summary>
        public float StartScale = 0.8f;
        public float PauseForDefaultAnimate = 0.5f;
        public bool DefaultAnimate = false;
        public bool IsAnimatePress = true;
        public List<GameObject> Widgets;
        public GameObject CallbackObject;
        public string CallbackMethod;
        /// <summary>
        /// When true, the click callback waits for the press sound's coroutine to finish.
        /// </summary>
        public bool WaiteSound;

        private Vector3 defaultScale;
        /// <summary>
        /// Alpha of each Widgets entry captured in Awake, index-aligned with Widgets and used as
        /// the fade-in target by Show.
        /// </summary>
        private List<float> defaultWidgetsAlpha;

        private Callback callback;
        /// <summary>
        /// Coroutine returned for the most recent press sound; it stays set after later presses
        /// until replaced.
        /// </summary>
        private Coroutine soundCoroutine;

        private void Awake()
        {
            // Captured once, so every later scale animation returns to the authored scale rather
            // than to a mid-animation value.
            defaultScale = gameObject.transform.localScale;
            IsAnimateDefault = DefaultAnimate;
            defaultWidgetsAlpha = new List<float>(Widgets.Count);
            // A null Widgets entry or one without a UIWidget throws here. The object's name is
            // logged before rethrowing, so the failing prefab can be found.
            try
            {
                foreach (var widget in Widgets)
                {
                    UIWidget w = widget.GetComponent<UIWidget>();
                    defaultWidgetsAlpha.Add(w.alpha);
                }
            }
            catch (Exception)
            {
                DebugController.LogError(gameObject.name);
                throw;
            }

            // The callback exists only when both the target object and the method name are set;
            // otherwise OnClick does nothing.
            if (CallbackObject != null && !string.IsNullOrEmpty(CallbackMethod))
            {
                callback = new Callback(CallbackObject, CallbackMethod);
            }
        }

        private void OnPress(bool isPresed)
        {
            // Releases are ignored, and with IsAnimatePress off a press neither animates nor plays
            // a sound.
            if (!IsAnimatePress || !isPresed)
            {
                return;
            }

            AnimatePress();
            soundCoroutine = UIAudioPlayer.Instance.PlaySound(OnPressSound);
        }

        private void OnClick()
        {
            if (callback == null)
            {
                return;
            }

            StartCoroutine(startCallbackCoroutine());
        }

        /// <summary>
        /// Runs as a coroutine so the wait for the sound can be yielded before the callback fires;
        /// with WaiteSound off, the callback fires on the first step.
        /// </summary>
        private IEnumerator startCallbackCoroutine()
        {
            if (WaiteSound && soundCoroutine != null)
            {
                yield return soundCoroutine;
            }

            callback.Invoke();
        }

        protected override IList<ISyncScenarioItem> GetDefaultScenarioItems()
        {
            // With DefaultAnimate off, an empty list means no idle animation runs.
            if (!DefaultAnimate)
            {
                return new ISyncScenarioItem[0];
            }

            // Example: defaultScale (1,1,1) with 1.07 gives heightScale (1,1.07,1) and widthScale
            // (1.07,1,1), and the bounce alternates between them before settling back on
            // defaultScale.
            Vector3 heightScale = defaultScale;
            heightScale.y *= DefaultBounsScale;
            Vector3 widthScale = defaultScale;
            widthScale.x *= DefaultBounsScale;

            return AnimationsHelper.GetScaleBounsScenario(gameObject, heightScale, widthScale, defaultScale,
                        PauseForDefaultAnimate);
        }

        public virtual SyncScenario AnimatePress()
        {
            // Width grows by the full PressScale while height shrinks by half of it; Z is kept.
            // For example, (2,2,1) with 0.05 gives (2.1,1.95,1).
            Vector3 pressedScale = new Vector3(defaultScale.x*(1 + PressScale), defaultScale.y*(1 - PressScale*.5f),
                defaultScale.z);
            return Animate(AnimationsHelper.GetPressScenario(gameObject, pressedScale, defaultScale));
        }

        public virtual ISyncScenarioItem Hide()
        {
            // The idle animation is stopped first so it cannot fight the hide animation over the
            // scale.
            IsAnimateDefault = false;
            return Animate(AnimationsHelper.Hide(Widgets, gameObject, defaultScale * StartScale));
        }

        public virtual ISyncScenarioItem Show()
        {
            // Re-enables the idle animation that Hide turned off.
            IsAnimateDefault = true;
            List<ISyncScenarioItem> phases = new List<ISyncScenarioItem>(Widgets.Count);
            for (int i = 0; i < Widgets.Count; i++)
            {
                // Widgets with no captured alpha, such as entries added after Awake, fade to 1.
                // Each fade lasts 0.3 seconds.
                phases.Add(new AlphaTween(Widgets[i], i < defaultWidgetsAlpha.Count ? defaultWidgetsAlpha[i] : 1, .3f));
            }

            ISyncScenarioItem alphaAnimation = new CompositeItem(phases);

            // This delayed fade plays on its own scenario and is not part of the returned item, so
            // waiting on Show does not wait on it.
            new SyncScenario(new List<ISyncScenarioItem>(2)
            {
                new TimeWaiterScenarioItem(StartWaiteTime),
                alphaAnimation
            }).Play();

            return Animate(AnimationsHelper.Show(Widgets, gameObject, defaultScale, defaultWidgetsAlpha, StartWaiteTime));
        }
    }
}
