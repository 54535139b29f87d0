using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Events.Core
{
    /// <summary>
    /// Handlers kept by event type. Raise calls, in the order they were added, the handlers of the
    /// event's own type that are present when it starts; a handler removed during the call is not
    /// called after its removal.
    /// </summary>
    public class GameEventCollection
    {
        public delegate void EventDelegate<T>(T e) where T : GameEvent;

        private readonly Dictionary<Type, List<KeyValuePair<Delegate, EventDelegate<GameEvent>>>> handlers =
            new Dictionary<Type, List<KeyValuePair<Delegate, EventDelegate<GameEvent>>>>();

        /// <summary>
        /// A handler already added for the type is not added twice.
        /// </summary>
        public void AddListener<T>(EventDelegate<T> handler) where T : GameEvent
        {
            List<KeyValuePair<Delegate, EventDelegate<GameEvent>>> typeHandlers;
            if (!this.handlers.TryGetValue(typeof(T), out typeHandlers))
            {
                typeHandlers = new List<KeyValuePair<Delegate, EventDelegate<GameEvent>>>();
                this.handlers.Add(typeof(T), typeHandlers);
            }

            if (indexOf(typeHandlers, handler) >= 0)
            {
                return;
            }

            typeHandlers.Add(new KeyValuePair<Delegate, EventDelegate<GameEvent>>(handler, e => handler((T)e)));
        }

        public void RemoveListener<T>(EventDelegate<T> handler) where T : GameEvent
        {
            List<KeyValuePair<Delegate, EventDelegate<GameEvent>>> typeHandlers;
            if (!this.handlers.TryGetValue(typeof(T), out typeHandlers))
            {
                return;
            }

            int index = indexOf(typeHandlers, handler);
            if (index >= 0)
            {
                typeHandlers.RemoveAt(index);
            }
        }

        public void Raise(GameEvent e)
        {
            List<KeyValuePair<Delegate, EventDelegate<GameEvent>>> typeHandlers;
            if (!this.handlers.TryGetValue(e.GetType(), out typeHandlers))
            {
                return;
            }

            // A copy is walked, so handlers may add or remove listeners while the event is raised.
            foreach (KeyValuePair<Delegate, EventDelegate<GameEvent>> handler in typeHandlers.ToArray())
            {
                if (typeHandlers.Contains(handler))
                {
                    handler.Value(e);
                }
            }
        }

        private static int indexOf(List<KeyValuePair<Delegate, EventDelegate<GameEvent>>> typeHandlers, Delegate handler)
        {
            for (int i = 0; i < typeHandlers.Count; i++)
            {
                if (typeHandlers[i].Key.Equals(handler))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
