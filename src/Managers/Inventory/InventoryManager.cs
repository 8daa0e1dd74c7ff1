using System.Collections.Generic;
using GameEvent;
using GameEvent.Events.Inventory;
using Inventory.LogicManger;
using Inventory.Models;
using UnityEngine;

namespace Managers.Inventory
{
    /// <summary>
    /// The item database and the player's items; each count is saved in PlayerPrefs under
    /// "Item_" and the item id.
    /// </summary>
    public class InventoryManager
    {
        private const string ItemKeyPrefix = "Item_";
        private readonly Dictionary<int, BaseItem> _items = new Dictionary<int, BaseItem>();

        public ItemsDatabaseManager ItemsDatabaseManager { get; } = new ItemsDatabaseManager();

        public void WarmUp()
        {
            _items.Clear();
            foreach (var itemId in ItemsDatabaseManager.ItemVisualDic.Keys)
            {
                _items[itemId] = new BaseItem { itemId = itemId, count = PlayerPrefs.GetInt(ItemKeyPrefix + itemId) };
            }
            EventDispatcherPortal.Dispatch(new ItemDataLoadedEvent());
        }

        public int GetItemCount(int itemId)
        {
            return _items.TryGetValue(itemId, out var item) ? item.count : 0;
        }

        /// <summary>
        /// Adds count of the item, or takes it when count is negative, and saves the new count.
        /// </summary>
        public void AddItem(int itemId, int count)
        {
            _items[itemId] = new BaseItem { itemId = itemId, count = GetItemCount(itemId) + count };
            PlayerPrefs.SetInt(ItemKeyPrefix + itemId, _items[itemId].count);
        }
    }
}
