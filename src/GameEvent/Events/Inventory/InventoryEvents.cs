using GameEvent.Contracts;

namespace GameEvent.Events.Inventory
{
    /// <summary>
    /// Raised once InventoryManager has read the player's items.
    /// </summary>
    public class ItemDataLoadedEvent : IGameEvent
    {
    }
}
