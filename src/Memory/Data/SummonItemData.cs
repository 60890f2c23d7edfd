/*
 * Supplies six summon item rows, built from literals, to a derived manager.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class SummonItemData
    {
        protected List<SummonItemModel> GetData()
        {
            List<SummonItemModel> summonitems = new List<SummonItemModel>();

			// Rows 1 to 3 pass positive numbers, a six-character string and true. Rows 4 to 6 pass
			// zeros, null and false instead.
			summonitems.Add(new SummonItemModel(1, "Common Summon", "Common - Rare", 500, 2250, 1, "00FC55", true, 1));
			summonitems.Add(new SummonItemModel(2, "Rare Summon", "Uncommon - Epic", 10, 45, 8, "7EE8FF", true, 1));
			summonitems.Add(new SummonItemModel(3, "Epic Summon", "Rare - Legendary", 100, 450, 8, "F0BDF1", true, 1));
			// The null fifth-from-last argument in rows 4 to 6 means code reading that value has
			// to handle null. The last argument here is 2, against 1 for the summon rows.
			summonitems.Add(new SummonItemModel(4, "Common Talisman", "", 0, 0, 1, null, false, 2));
			summonitems.Add(new SummonItemModel(5, "Rare Talisman", " ", 0, 0, 1, null, false, 2));
			summonitems.Add(new SummonItemModel(6, "Legendary Summon", " ", 0, 0, 1, null, false, 1));

			return summonitems;
        }
    }
}
