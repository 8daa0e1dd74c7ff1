/*
 * Keeps one combined delegate per event type, keyed by the static type T, so a listener only
 * receives events dispatched as exactly that type.
 */
using System;
using System.Collections.Generic;
using GameEvent.Contracts;

namespace GameEvent
{
    /// <summary>
    /// Hands each event to the listeners added for its type, in the order they were added.
    /// </summary>
    public class EventDispatcher
    {
        private readonly Dictionary<Type, Delegate> _listeners = new Dictionary<Type, Delegate>();

        public void AddListener<T>(Action<T> listener) where T : IGameEvent
        {
            // A missing key leaves null, which Combine treats as empty; a listener added twice
            // runs twice.
            _listeners.TryGetValue(typeof(T), out var listeners);
            _listeners[typeof(T)] = Delegate.Combine(listeners, listener);
        }

        public void RemoveListener<T>(Action<T> listener) where T : IGameEvent
        {
            if (_listeners.TryGetValue(typeof(T), out var listeners))
            {
                // Removing the last listener stores null, which Dispatch skips through its null
                // check.
                _listeners[typeof(T)] = Delegate.Remove(listeners, listener);
            }
        }

        public void Dispatch<T>(T @event) where T : IGameEvent
        {
            if (_listeners.TryGetValue(typeof(T), out var listeners))
            {
                ((Action<T>)listeners)?.Invoke(@event);
            }
        }
    }
}
