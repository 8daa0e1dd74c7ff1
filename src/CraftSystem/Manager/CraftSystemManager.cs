/*
 * Checks crafting against the gold held in PlayerManager and the item counts in InventoryManager,
 * and carries crafts out. Both crafts go through Spend, which checks the cost again with IsEnough
 * and takes gold and materials only when all of them are held, so a failed craft changes nothing.
 * A successful craft adds its result and dispatches events so views redraw and learn what was
 * made.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Utilities;
using CraftSystem.Models;
using Database;
using GameEvent;
using GameEvent.Events;
using GameEvent.Events.Hero;
using GameEvent.Events.Inventory;
using Hero.Manager;
using Inventory.Models;
using Managers.Inventory;
using PlayerData;

namespace CraftSystem.Manager
{
    /// <summary>
    /// Checks what the player can craft, and crafts: a recipe's gold and materials are spent only
    /// when all of them are at hand.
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
            // Gold is read once for all recipes; Any stops at the first craftable recipe and gives
            // false when there are no recipes.
            HasCraftableItem = Singleton<DatabaseManager>.Instance.CraftSystemDbManager.ItemReceipts.Values
                .Any(receipt => IsEnough(gold, receipt.gold, receipt.materials));
        }

        public void CraftItem(ItemReceipt receipt)
        {
            if (!Spend(receipt.gold, receipt.materials)) return;
            Singleton<InventoryManager>.Instance.AddItem(receipt.result.itemId, receipt.result.count);
            EventDispatcherPortal.Dispatch(new RefreshInventoryEvent());
            EventDispatcherPortal.Dispatch(new ItemCraftCompleteEvent(receipt.result));
        }

        public void CraftHero(HeroReceipt receipt)
        {
            if (!Spend(receipt.gold, receipt.materials)) return;
            Singleton<HeroManager>.Instance.AddHero(receipt.heroId);
            EventDispatcherPortal.Dispatch(new RefreshHeroListEvent());
            EventDispatcherPortal.Dispatch(new RefreshInventoryEvent());
            // The summoned hero is looked up in the data read from heroes.json; an id missing
            // there throws KeyNotFoundException.
            EventDispatcherPortal.Dispatch(new OnHeroSummonEvent(Singleton<DatabaseManager>.Instance.HeroDatabaseManager.GetHeroById(receipt.heroId)));
        }

        /// <summary>
        /// Whether currentGold covers gold and the inventory holds every material.
        /// </summary>
        public bool IsEnough(int currentGold, int gold, List<BaseItem> materials)
        {
            var inventory = Singleton<InventoryManager>.Instance;
            // All is true for an empty list, so a recipe without materials needs only gold; with
            // 100 gold, a cost of 50 and one material of count 2 held once, the result is false.
            return currentGold >= gold && materials.All(material => inventory.GetItemCount(material.itemId) >= material.count);
        }

        private bool Spend(int gold, List<BaseItem> materials)
        {
            var playerManager = Singleton<PlayerManager>.Instance;
            if (!IsEnough(playerManager.GetValue(PlayerResourceType.Gold), gold, materials)) return false;
            playerManager.AddValue(PlayerResourceType.Gold, -gold);
            // Passing the negative count makes AddItem subtract and save the new total.
            foreach (var material in materials) Singleton<InventoryManager>.Instance.AddItem(material.itemId, -material.count);
            return true;
        }
    }
}
