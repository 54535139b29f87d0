/*
 * Builds lists of ISyncScenarioItem steps for common UI animations: hiding, showing, a delayed
 * three-step scale bounce, and press and release scaling. The lists are meant to be handed to a
 * SyncScenario or an Animate call, and durations and easings are fixed here.
 */
using System.Collections.Generic;
using Assets.DravonexFramework.Scripts.Core.SyncCodes.SyncScenario;
using Assets.PriteLor.Scripts.Core.SyncCodes.SyncScenario.Implementations;
using Assets.DravonexFramework.Scripts.Core.Tween;
using Assets.DravonexFramework.Scripts.Core.Tween.TweenObjects;
using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatedWidgets
{
    public static class AnimationsHelper
    {
        public static IList<ISyncScenarioItem> Hide(List<GameObject> widgets, GameObject gameObject, Vector3 scale)
        {
            // The fade to alpha 0 and the scale tween are wrapped in one CompositeItem, so they
            // form a single step and both last 0.2 s.
            return new ISyncScenarioItem[]
                {
                    new CompositeItem(new AlphaTween(widgets, 0.0f, 0.2f, EaseType.Linear),
                                        new ScaleTween(gameObject, scale, 0.2f, EaseType.SineOut))
                };

        }

        public static IList<ISyncScenarioItem> Show(List<GameObject> widgets, GameObject gameObject, Vector3 scale, List<float> defaultWidgetsAlpha, float waiteTime)
        {
            // A wait of waiteTime seconds comes before a 0.5 s BounceOut scale to the given scale.
            return new ISyncScenarioItem[]
                    {
                        new TimeWaiterScenarioItem(waiteTime),
                        new ScaleTween(gameObject, scale, 0.5f, EaseType.BounceOut)
                    };
        }

        public static IList<ISyncScenarioItem> GetScaleBounsScenario(object obj, Vector3 yScale, Vector3 xScale, Vector3 defaultScale, float pause)
        {
            // After the pause, each of the three scale steps lasts 1 s, ending back at
            // defaultScale; with a pause of 0.5 the steps add up to 3.5 s.
            return new ISyncScenarioItem[]
                    {
                        new TimeWaiterScenarioItem(pause),
                        new ScaleTween(obj, yScale, 1.0f, EaseType.Linear), 
                        new ScaleTween(obj, xScale, 1.0f, EaseType.Linear), 
                        new ScaleTween(obj, defaultScale, 1.0f, EaseType.Linear)
                    };
        }

        public static IList<ISyncScenarioItem> GetPressScenario(GameObject target, Vector3 scale, Vector3 defaultScale)
        {
            // A 0.5 s ElasticIn step to the pressed scale, then a 0.5 s BounceOut step back to
            // defaultScale.
            return new ISyncScenarioItem[]
                    {
            new ScaleTween(target, scale, 0.5f, EaseType.ElasticIn), 
            new ScaleTween(target, defaultScale, 0.5f, EaseType.BounceOut),
                    };
        }

        public static IList<ISyncScenarioItem> GetPressUpScenario(GameObject target, Vector3 scale)
        {
            return new List<ISyncScenarioItem>(1)
                    {
                        new ScaleTween(target, scale, 0.4f, EaseType.Linear),
                    };
        }
    }
}
