/*
 * Walks a tween target recursively and collects one value provider for each thing it can tween.
 * Provider targets are kept as they are, collections that are not components are expanded item by
 * item, and everything else goes to createProvider. createProvider wraps a Transform, UIRect or
 * UIWidget property in getter and setter lambdas chosen by tween type. The singleton holds no
 * state, so each GetProviders call builds a fresh list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Tween.TweenValueProviders.Base
{
    /// <summary>
    /// Finds the values a tween of a given type changes on a target. The target may be a
    /// GameObject, a component (its own GameObject is used, or the component itself where it holds
    /// the value), a value provider (used as it is), or a collection of these; a target that holds
    /// no such value, or is destroyed, adds nothing.
    /// </summary>
    public class ValueProviderBuilder
    {
        private static readonly ValueProviderBuilder instance = new ValueProviderBuilder();

        private ValueProviderBuilder()
        {
        }

        public static ValueProviderBuilder Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The list may be empty when nothing matches; TweenObject then makes zero-length arrays,
        /// and its Simulate sets nothing.
        /// </summary>
        public IList<IValueProvider<TValue>> GetProviders<TValue>(TweenType tweenType, object target)
        {
            List<IValueProvider<TValue>> providers = new List<IValueProvider<TValue>>();
            addProviders(tweenType, target, providers);
            return providers;
        }

        private void addProviders<TValue>(TweenType tweenType, object target, List<IValueProvider<TValue>> providers)
        {
            // A null target, or a null item inside a collection, adds nothing.
            if (target == null)
            {
                return;
            }

            // A provider of the matching TValue is used as given, even when it is also a
            // collection or a component.
            IValueProvider<TValue> valueProvider = target as IValueProvider<TValue>;
            if (valueProvider != null)
            {
                providers.Add(valueProvider);
                return;
            }

            // A Transform enumerates its children, so objects are taken as themselves before
            // anything is taken as a collection.
            IEnumerable targets = target as IEnumerable;
            if (targets != null && !(target is Component))
            {
                foreach (object item in targets)
                {
                    addProviders(tweenType, item, providers);
                }
                return;
            }

            object provider = createProvider(tweenType, target);
            if (provider != null)
            {
                // The tween type must yield providers of TValue, or this cast fails: Move, Scale
                // and the rotation types make Vector3, Alpha makes float, Color makes Color and
                // Size2D makes Vector2.
                providers.Add((IValueProvider<TValue>)provider);
            }
        }

        private static object createProvider(TweenType tweenType, object target)
        {
            Component component = target as Component;
            // A component stands for its GameObject. Anything that is neither a component nor a
            // GameObject, or a GameObject that Unity reports as null after Destroy, gives no
            // provider.
            GameObject gameObject = component != null ? component.gameObject : target as GameObject;
            if (gameObject == null)
            {
                return null;
            }

            // The lambdas capture this Transform, so every read and write reaches the live object
            // rather than a stored value.
            Transform transform = gameObject.transform;
            switch (tweenType)
            {
                case TweenType.Move:
                    return new ValueProvider<Vector3>(() => transform.position, value => transform.position = value);
                case TweenType.MoveLocal:
                    return new ValueProvider<Vector3>(() => transform.localPosition, value => transform.localPosition = value);
                case TweenType.Scale:
                    return new ValueProvider<Vector3>(() => transform.localScale, value => transform.localScale = value);
                case TweenType.Rotation:
                    // Rotation is read as Euler angles and written through Quaternion.Euler, so a
                    // value read back after a write may be normalised, for example -90 read back
                    // as 270.
                    return new ValueProvider<Vector3>(() => transform.eulerAngles, value => transform.rotation = Quaternion.Euler(value));
                case TweenType.RotationLocal:
                    return new ValueProvider<Vector3>(() => transform.localEulerAngles, value => transform.localRotation = Quaternion.Euler(value));
                case TweenType.Alpha:
                    // A UIRect target is used itself; otherwise the GameObject is searched, so a
                    // widget target tweens that widget rather than the first one found on the
                    // object.
                    UIRect rect = component as UIRect ?? gameObject.GetComponent<UIRect>();
                    return rect == null ? null : new ValueProvider<float>(() => rect.alpha, value => rect.alpha = value);
                case TweenType.Color:
                    UIWidget colorWidget = component as UIWidget ?? gameObject.GetComponent<UIWidget>();
                    return colorWidget == null ? null : new ValueProvider<Color>(() => colorWidget.color, value => colorWidget.color = value);
                case TweenType.Size2D:
                    UIWidget sizeWidget = component as UIWidget ?? gameObject.GetComponent<UIWidget>();
                    // Width and height are ints, so eased values are rounded; Math.Round sends
                    // halves to even, so 12.5 gives 12 and 13.5 gives 14.
                    return sizeWidget == null ? null : new ValueProvider<Vector2>(() => new Vector2(sizeWidget.width, sizeWidget.height), value =>
                    {
                        sizeWidget.width = (int)Math.Round(value.x);
                        sizeWidget.height = (int)Math.Round(value.y);
                    });
                default:
                    return null;
            }
        }
    }
}
