using Hero.Models;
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

    /// <summary>
    /// Raised when the player gets SummonHero.
    /// </summary>
    public class OnHeroSummonEvent : IGameEvent
    {
        public OnHeroSummonEvent(BaseHero summonHero)
        {
            SummonHero = summonHero;
        }

        public BaseHero SummonHero { get; }
    }
}
