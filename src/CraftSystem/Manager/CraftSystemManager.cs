using System.Collections.Generic;
using System.Linq;
using Common.Utilities;
using Database;
using Inventory.Models;
using Managers.Inventory;
using PlayerData;

namespace CraftSystem.Manager
{
    /// <summary>
    /// Checks what the player can craft.
    /// </summary>
    public class CraftSystemManager
    {
        /// <summary>
        /// Whether any item recipe could be crafted when CheckCraftableItem last ran.
        /// </summary>
        public bool HasCraftableItem { get; private set; }

        public void CheckCraftableItem()
        {
            int gold = Singleton<PlayerManager>.Instance.GetValue(PlayerResourceType.Gold);
            HasCraftableItem = Singleton<DatabaseManager>.Instance.CraftSystemDbManager.ItemReceipts.Values
                .Any(receipt => IsEnough(gold, receipt.gold, receipt.materials));
        }

        /// <summary>
        /// Whether currentGold covers gold and the inventory holds every material.
        /// </summary>
        public bool IsEnough(int currentGold, int gold, List<BaseItem> materials)
        {
            var inventory = Singleton<InventoryManager>.Instance;
            return currentGold >= gold && materials.All(material => inventory.GetItemCount(material.itemId) >= material.count);
        }
    }
}
