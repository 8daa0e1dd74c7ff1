using System;

namespace Inventory.Datafile
{
    /// <summary>
    /// How an item of the database shows: its name and star tier.
    /// </summary>
    [Serializable]
    public class ItemVisual
    {
        public int id;
        public string name;
        public int star;
    }
}
