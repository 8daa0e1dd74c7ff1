using System;

namespace Inventory.Models
{
    /// <summary>
    /// A count of one item; recipes use it for their materials and results.
    /// </summary>
    [Serializable]
    public class BaseItem
    {
        public int itemId;
        public int count;
    }
}
