/*
 * Looks up components by a type that may be an interface, using the non-generic GetComponent and
 * an as cast, so T only has to be a reference type. One lookup searches every descendant of a
 * parent. The others check the given objects directly and either skip or report the ones that lack
 * T.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DravonexFramework;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
    public static class InterfaceUtils
    {
        public static List<T> GetChildInterfaces<T>(GameObject parent) where T : class
        {
            var interfaces = new List<T>();
            addChildInterfaces(parent.transform, interfaces);
            return interfaces;
        }

        /// <summary>
        /// Walks the tree recursively and depth-first: each child is checked before its own
        /// children, so results come in hierarchy order. The parent passed to GetChildInterfaces is
        /// never checked itself, and only the first matching component on each object is taken.
        /// </summary>
        private static void addChildInterfaces<T>(Transform parent, List<T> interfaces) where T : class
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                Transform child = parent.transform.GetChild(i);
                
                if (null != child)
                {
                    T item = child.gameObject.GetComponent(typeof(T)) as T;

                    if (item != null)
                    {
                        interfaces.Add(item);
                    }

                    addChildInterfaces(child, interfaces);
                }
            }
        }

        /// <summary>
        /// Objects lacking T are skipped, with an error logged when required is true. The result
        /// can therefore be shorter than objects, and its indices need not line up with theirs.
        /// </summary>
        public static List<T> GetInterfaces<T>(List<GameObject> objects, bool required = true) where T : class
        {
            var interfaces = new List<T>();

            foreach (var obj in objects)
            {
                var item = obj.GetComponent(typeof (T)) as T;
                if (item == null)
                {
                    if (required)
                    {
                        DebugController.LogError("Error! InterfaceUtils.GetInterfaces() - invalid object interface<" +
                                                    typeof (T) + "> in gameObject = " + obj.name);
                    }
                    continue;
                }

                interfaces.Add(item);
            }

            return interfaces;
        }

        /// <summary>
        /// Here required defaults to false, unlike in GetInterfaces. When required is set and T is
        /// missing, a MissingComponentException is handed to ExceptionHelper.MaybeThrow; if that
        /// call returns, null comes back.
        /// </summary>
        public static T GetInterface<T>(GameObject obj, bool required = false) where T : class
        {
            var item = obj.GetComponent(typeof (T)) as T;
            if (item == null && required)
            ExceptionHelper.MaybeThrow(new MissingComponentException("Error! InterfaceUtils.GetInterface() - invalid object interface<" +
                                                typeof (T) + "> in gameObject = " + obj.name));
            return item;
        }
    }
}
