/*
 * Supplies five rarity rows to a derived manager.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class RarityData
    {
        protected List<RarityModel> GetData()
        {
            List<RarityModel> rarities = new List<RarityModel>();

			// The second argument is always one less than the first. The decimal third argument
			// rises by 0.2 per row, from 1.0m to 1.8m.
			rarities.Add(new RarityModel(1, 0, 1.0m, 1, 3, "Common"));
			rarities.Add(new RarityModel(2, 1, 1.2m, 2, 4, "Uncommon"));
			rarities.Add(new RarityModel(3, 2, 1.4m, 3, 6, "Rare"));
			rarities.Add(new RarityModel(4, 3, 1.6m, 4, 8, "Epic"));
			rarities.Add(new RarityModel(5, 4, 1.8m, 5, 10, "Legendary"));

			return rarities;
        }
    }
}
