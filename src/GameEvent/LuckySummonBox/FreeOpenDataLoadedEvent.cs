using GameEvent.Contracts;

namespace GameEvent.LuckySummonBox
{
    /// <summary>
    /// Raised once the time of the last free box opening has been read.
    /// </summary>
    public class FreeOpenDataLoadedEvent : IGameEvent
    {
    }
}
