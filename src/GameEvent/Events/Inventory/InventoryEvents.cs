using GameEvent.Contracts;

namespace GameEvent.Events.Inventory
{
    /// <summary>
    /// Raised once InventoryManager has read the player's items.
    /// </summary>
    public class ItemDataLoadedEvent : IGameEvent
    {
    }

    /// <summary>
    /// Asks what shows the player's items to redraw.
    /// </summary>
    public class RefreshInventoryEvent : IGameEvent
    {
    }
}
