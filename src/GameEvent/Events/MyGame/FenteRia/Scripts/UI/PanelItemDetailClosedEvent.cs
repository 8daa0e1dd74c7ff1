using GameEvent.Contracts;

namespace GameEvent.Events.MyGame.FenteRia.Scripts.UI
{
    /// <summary>
    /// Raised when the item detail popup closes.
    /// </summary>
    public class PanelItemDetailClosedEvent : IGameEvent
    {
    }
}
