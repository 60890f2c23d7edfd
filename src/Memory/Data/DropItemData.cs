/*
 * Builds the table of drop items as a new list on each GetData call. Each row gives an ID, a name,
 * an image index, an optional summon item ID and an optional description.
 */
namespace Memory.Data
{
    using Memory.Models;
    using System;
    using System.Collections.Generic;

    public class DropItemData
    {
        protected List<DropItemModel> GetData()
        {
            var items = new List<DropItemModel>();

            // IDs skip 3, 13 and 15, so find a row by its DropItemID, not by its position in the
            // list.
            items.Add(new DropItemModel(1, "Coins", 5, null, null));
            items.Add(new DropItemModel(2, "White Orb", 0, null, "Used to evolve common cards"));
            items.Add(new DropItemModel(4, "Blue Orb", 2, null, "Used to evolve rare cards"));
            items.Add(new DropItemModel(5, "Purple Orb", 3, null, "Used to evolve epic cards"));
            items.Add(new DropItemModel(6, "Golden Orb", 4, null, "User to evolve legendary cards"));
            items.Add(new DropItemModel(7, "Green Orb", 1, null, "Used to evolve uncommon cards"));
            items.Add(new DropItemModel(8, "Platinum", 6, null, null));
            // Six rows, the summon and talisman items, pass a non-null fourth argument, which
            // becomes SummonItemID; every other row leaves it null.
            items.Add(new DropItemModel(9, "Rare Summon", 8, 2, null));
            items.Add(new DropItemModel(10, "Common Talisman", 7, 4, null));
            items.Add(new DropItemModel(11, "Rare Talisman", 7, 5, null));
            items.Add(new DropItemModel(12, "Legendary Summon", 8, 6, null));
            items.Add(new DropItemModel(14, "Common Summon", 8, 1, null));
            items.Add(new DropItemModel(16, "Epic Summon", 8, 3, null));
            items.Add(new DropItemModel(17, "Expand Deck", 8, null, null));

            return items;
        }
    }
}
