using System;
using System.Collections.Generic;
using Hero.Data;
using Inventory.Models;

namespace CraftSystem.Models
{
    /// <summary>
    /// A hero recipe: gold and materials make the hero.
    /// </summary>
    [Serializable]
    public class HeroReceipt
    {
        public HeroId heroId;
        public int gold;
        public List<BaseItem> materials;
    }
}
