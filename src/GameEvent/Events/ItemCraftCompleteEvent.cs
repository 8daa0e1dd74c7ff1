using GameEvent.Contracts;
using Inventory.Models;

namespace GameEvent.Events
{
    /// <summary>
    /// Raised when a recipe has made Item.
    /// </summary>
    public class ItemCraftCompleteEvent : IGameEvent
    {
        public ItemCraftCompleteEvent(BaseItem item)
        {
            Item = item;
        }

        public BaseItem Item { get; }
    }
}
