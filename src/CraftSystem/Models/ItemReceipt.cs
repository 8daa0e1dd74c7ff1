using System;
using System.Collections.Generic;
using Inventory.Models;

namespace CraftSystem.Models
{
    /// <summary>
    /// An item recipe: gold and materials make result; star picks the tab it shows in.
    /// </summary>
    [Serializable]
    public class ItemReceipt
    {
        public int id;
        public int star;
        public BaseItem result;
        public int gold;
        public List<BaseItem> materials;
    }
}
