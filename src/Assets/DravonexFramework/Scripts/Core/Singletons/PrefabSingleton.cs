/*
 * Lazily provides one instance of component T for the application. It returns a T already in the
 * scene or, failing that, loads the prefab from Resources at the path P reports, instantiates it,
 * names it, sends Init to it and keeps it across scene loads. The cached instance, lock and quit
 * flag are static, so each closed generic type has its own copy. After the application starts
 * quitting, Instance returns null instead of creating anything.
 */
using DravonexFramework;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    public abstract class PrefabSingleton<T, P> : SingletonImpl
        where T : SingletonImpl
        where P : IPrefabPath, new()
    {
        protected PrefabSingleton() {  }

        private static object _lock = new object();

        private static T _instance;

        /// <summary>
        /// Set by OnApplicationQuit and never cleared in this class, so Instance stays null for the
        /// rest of the run.
        /// </summary>
        private static bool applicationIsQuitting = false;

        public static T Instance
        {
            get
            {
                if (applicationIsQuitting)
                {
                    DebugController.Log<SingletonLogContext>("Instance '" + typeof(T) + "' already destroyed on application quit." + " Won't create again - returning null.");
                    return null;
                }

                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // The scene is searched first, so a T placed in the scene wins over
                        // spawning the prefab.
                        _instance = (T)FindObjectOfType(typeof(T));

                        // When several T objects exist, one of those found is returned, and it is
                        // not cached.
                        if (FindObjectsOfType(typeof(T)).Length > 1)
                        {
                            DebugController.Log<SingletonLogContext>("Something went really wrong - there should never be more than 1 singleton!" +  " Reopenning the scene might fix it.");
                            return _instance;
                        }

                        if (_instance == null)
                        {
                            P path = new P();
                            string prefabPath = path.GetPrefabPath();
                            if (prefabPath == null)
                            {
                                DebugController.LogError<SingletonLogContext>("prefabPath is null");
                            }
                            // Resources.Load takes a path relative to a Resources folder, with no
                            // file extension.
                            GameObject prefab = (GameObject)Resources.Load(prefabPath);
                            if (null == prefab)
                            {
                                DebugController.LogError<SingletonLogContext>("Error! Resource not found by path: '" + prefabPath + "'");
                            }
                            GameObject singleton = (GameObject)Instantiate(prefab);
                            if (null == singleton)
                            {
                                DebugController.LogError<SingletonLogContext>("Prefab with path: '" + prefabPath + "' does not exist!");
                            }

                            _instance = singleton.GetComponent<T>();
                            singleton.name = "(singleton_p) " + typeof(T);
                            // SendMessage calls every method named Init on the new object's
                            // components, including non-public ones such as SingletonImpl.Init,
                            // and passes the root object. DontRequireReceiver keeps it from
                            // failing when none exists.
                            singleton.SendMessage("Init", singleton, SendMessageOptions.DontRequireReceiver);

                            // Without this, the next scene load would destroy the object and the
                            // cache would point at a destroyed component.
                            DontDestroyOnLoad(singleton);

                            DebugController.Log<SingletonLogContext>("An instance of " + typeof(T) + " is needed in the scene, so '" + singleton + "' was created with DontDestroyOnLoad.");
                        }
                        else
                        {
                            DebugController.Log<SingletonLogContext>("Using instance already created: " + _instance.gameObject.name);
                        }
                    }

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Stops Instance from spawning a fresh prefab copy while Unity tears objects down during
        /// shutdown.
        /// </summary>
        private void OnApplicationQuit()
        {
            // Set when the application begins quitting.
            applicationIsQuitting = true;
        }
    }
}
