/*
 * Reads the item and hero crafting recipes once, when the object is made, and keys them by recipe
 * id and by hero id. ReceiptFilterByStar stays empty until PrepareItemreceiptByStar groups the
 * item recipes by star.
 */
using System;
using System.Collections.Generic;
using CraftSystem.Models;
using Hero.Data;
using UnityEngine;

namespace CraftSystem.Manager
{
    /// <summary>
    /// The crafting recipes, read from Resources/Data/item_receipts.json and hero_receipts.json.
    /// </summary>
    public class CraftSystemDbManager
    {
        private const int MaxStar = 6;

        [Serializable]
        private class ReceiptLists
        {
            public List<ItemReceipt> itemReceipts;
            public List<HeroReceipt> heroReceipts;
        }

        /// <summary>
        /// Property initializers run before this body, so both dictionaries already exist here; a
        /// repeated id or hero id keeps the recipe read last.
        /// </summary>
        public CraftSystemDbManager()
        {
            foreach (var receipt in Load("Data/item_receipts").itemReceipts) ItemReceipts[receipt.id] = receipt;
            foreach (var receipt in Load("Data/hero_receipts").heroReceipts) HeroReceipts[receipt.heroId] = receipt;
        }

        public Dictionary<int, ItemReceipt> ItemReceipts { get; } = new Dictionary<int, ItemReceipt>();
        public Dictionary<HeroId, HeroReceipt> HeroReceipts { get; } = new Dictionary<HeroId, HeroReceipt>();
        public Dictionary<int, List<ItemReceipt>> ReceiptFilterByStar { get; } = new Dictionary<int, List<ItemReceipt>>();

        /// <summary>
        /// Rebuilds ReceiptFilterByStar: a list for every star from 0 to 6, each recipe in its star's.
        /// </summary>
        public void PrepareItemreceiptByStar()
        {
            // New lists replace the old ones, so calling again never doubles entries; for recipes
            // of star 2, 2 and 5, list 2 holds two, list 5 holds one and the rest stay empty.
            for (int star = 0; star <= MaxStar; star++) ReceiptFilterByStar[star] = new List<ItemReceipt>();
            foreach (var receipt in ItemReceipts.Values) ReceiptFilterByStar[receipt.star].Add(receipt);
        }

        private static ReceiptLists Load(string path)
        {
            return JsonUtility.FromJson<ReceiptLists>(Resources.Load<TextAsset>(path).text);
        }
    }
}
