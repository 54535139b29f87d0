using DravonexFramework;
using UnityEngine;

namespace Assets.DravonexFramework.Scripts.Core.Singletons
{
    /// <summary>
    /// Returns the T already in the scene, or else creates a GameObject with a T, keeps it across
    /// scene loads and calls its Init. The same T is returned until it is destroyed; the next use
    /// after that finds or creates a new one.
    /// </summary>
    public abstract class Singleton<T> : SingletonImpl
        where T : SingletonImpl
    {
        protected Singleton() {  }

        private static object _lock = new object();

        private static T _instance;

        public static T Instance
        {
            get
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // A scene instance is used as it is: it is not marked DontDestroyOnLoad
                        // and gets no Init call here.
                        _instance = (T)FindObjectOfType(typeof(T));

                        // With more than one T present, the first one found is cached and
                        // returned.
                        if (FindObjectsOfType(typeof(T)).Length > 1)
                        {
                            DebugController.Log<SingletonLogContext>("Something went really wrong - there should never be more than 1 singleton!" + " Reopenning the scene might fix it.");
                            return _instance;
                        }

                        if (_instance == null)
                        {
                            GameObject singleton = new GameObject();
                            _instance = singleton.AddComponent<T>();
                            singleton.name = "(singleton) " + typeof(T);

                            DontDestroyOnLoad(singleton);

                            // _instance is set before Init, so an Init that reaches Instance
                            // again gets this same object.
                            singleton.SendMessage("Init", singleton, SendMessageOptions.DontRequireReceiver);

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
        /// Does nothing; callers use it to create the instance at a chosen moment.
        /// </summary>
        public void DoNothing()
        {
        }

        /// <summary>
        /// Same as DoNothing.
        /// </summary>
        public void TryNothing()
        {
        }
    }
}
