using GameEvent.Contracts;

namespace PlayerData
{
    /// <summary>
    /// Raised once PlayerManager has read the player's resources.
    /// </summary>
    public class PlayerResourceLoadedEvent : IGameEvent
    {
    }
}
