using Common.Utilities;
using GameEvent.Contracts;

namespace GameEvent
{
    /// <summary>
    /// Dispatches through the game's one EventDispatcher.
    /// </summary>
    public static class EventDispatcherPortal
    {
        public static void Dispatch<T>(T @event) where T : IGameEvent
        {
            Singleton<EventDispatcher>.Instance.Dispatch(@event);
        }
    }
}
