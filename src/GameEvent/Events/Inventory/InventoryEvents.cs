using Inventory.Models;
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

    /// <summary>
    /// Raised when an item slot is clicked.
    /// </summary>
    public class ItemClickEvent : IGameEvent
    {
        public ItemClickEvent(BaseItem item)
        {
            Item = item;
        }

        public BaseItem Item { get; }
    }
}
