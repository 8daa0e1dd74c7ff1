using GameEvent.Contracts;

namespace GameEvent.Events.Hero
{
    /// <summary>
    /// Raised once HeroManager has read the owned heroes.
    /// </summary>
    public class HeroDataLoadedEvent : IGameEvent
    {
    }

    /// <summary>
    /// Asks the hero lists to redraw.
    /// </summary>
    public class RefreshHeroListEvent : IGameEvent
    {
    }
}
