/*
 * Keeps a list of delegates for each event type. Dispatch calls the list filed under the static
 * type argument T, not under the runtime type of the event passed. Listeners added through the
 * Action overloads are called with no argument.
 */
using System;
using System.Collections.Generic;

namespace Sydelio.Common
{
    /// <summary>
    /// Hands each dispatched event to the listeners of its type. The flag that some callers pass
    /// has no meaning that its callers show, so it changes nothing here.
    /// </summary>
    public static class EventDispatcher
    {
        /// <summary>
        /// Shared by every caller for the whole run; lists are created on first add and are never
        /// removed, even when they become empty.
        /// </summary>
        private static readonly Dictionary<Type, List<Delegate>> Listeners = new Dictionary<Type, List<Delegate>>();

        public static void AddListener<T>(Action<T> listener, bool flag = true)
        {
            Add(typeof(T), listener);
        }

        public static void AddListener<T>(Action listener, bool flag = true)
        {
            Add(typeof(T), listener);
        }

        public static void RemoveListener<T>(Action<T> listener, bool flag = true)
        {
            Remove(typeof(T), listener);
        }

        public static void RemoveListener<T>(Action listener, bool flag = true)
        {
            Remove(typeof(T), listener);
        }

        public static void Dispatch<T>(T eventParam)
        {
            if (!Listeners.TryGetValue(typeof(T), out var list)) return;
            // Works over a copy, so a listener may add or remove listeners while the event is
            // dispatched; one removed during the loop is still called this time.
            foreach (var listener in list.ToArray())
            {
                // Anything that is not an Action<T> was stored through the parameterless
                // overloads, so the cast to Action holds.
                if (listener is Action<T> withParam) withParam(eventParam);
                else ((Action)listener)();
            }
        }

        private static void Add(Type type, Delegate listener)
        {
            if (!Listeners.TryGetValue(type, out var list)) Listeners[type] = list = new List<Delegate>();
            // Duplicates are kept: a delegate added twice is called twice, and each Remove takes
            // away one copy.
            list.Add(listener);
        }

        private static void Remove(Type type, Delegate listener)
        {
            if (Listeners.TryGetValue(type, out var list)) list.Remove(listener);
        }
    }
}
