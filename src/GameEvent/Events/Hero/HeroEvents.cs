using GameEvent.Contracts;

namespace GameEvent.Events.Hero
{
    /// <summary>
    /// Raised once HeroManager has read the owned heroes.
    /// </summary>
    public class HeroDataLoadedEvent : IGameEvent
    {
    }
}
