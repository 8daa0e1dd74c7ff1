/*
 * Reads each item's visual data once, on construction, and keys it by id; InventoryManager.WarmUp
 * makes one inventory entry per key.
 */
using System;
using System.Collections.Generic;
using Inventory.Datafile;
using UnityEngine;

namespace Inventory.LogicManger
{
    /// <summary>
    /// The game's items by id, read from Resources/Data/items.json.
    /// </summary>
    public class ItemsDatabaseManager
    {
        [Serializable]
        private class ItemVisualList
        {
            public List<ItemVisual> items;
        }

        public ItemsDatabaseManager()
        {
            var data = JsonUtility.FromJson<ItemVisualList>(Resources.Load<TextAsset>("Data/items").text);
            foreach (var item in data.items)
            {
                // A repeated id keeps the item read last.
                ItemVisualDic[item.id] = item;
            }
        }

        public Dictionary<int, ItemVisual> ItemVisualDic { get; } = new Dictionary<int, ItemVisual>();
    }
}
