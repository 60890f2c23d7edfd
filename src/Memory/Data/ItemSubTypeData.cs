/*
 * Defines 19 ItemSubTypeModel rows with ids 1 through 19 and no gaps, built as a new list on each
 * GetData call.
 */
using UnityEngine;
using System.Collections.Generic;

using Memory.Models;

namespace Memory.Data
{
    public class ItemSubTypeData
    {
        protected List<ItemSubTypeModel> GetData()
        {
            List<ItemSubTypeModel> list = new List<ItemSubTypeModel>();

            // The fourth argument is always 1, 2 or 3, the ids that ItemTypeData lists. Where the
            // fifth argument is set, its value differs in every row.
            list.Add(new ItemSubTypeModel(1, "Sword", "swords", 1, 9, null));

            list.Add(new ItemSubTypeModel(2, "Mace", "maces", 1, 4, null));

            list.Add(new ItemSubTypeModel(3, "Spear", "spears", 1, 10, null));

            list.Add(new ItemSubTypeModel(4, "Food", "food", 1, 19, null));

            list.Add(new ItemSubTypeModel(5, "Armor", "armor", 1, 13, null));

            // Only rows whose fourth argument is 3 set the sixth argument, from 1 (Revive) up to
            // 50 (the four poisons). All other rows pass null.
            list.Add(new ItemSubTypeModel(6, "Potion", "consumables", 3, 1, 5));

            list.Add(new ItemSubTypeModel(7, "Bandage", "consumables", 3, 2, 5));

            list.Add(new ItemSubTypeModel(8, "Peek", "consumables", 3, 6, 5));

            list.Add(new ItemSubTypeModel(9, "Slow", "consumables", 3, 3, 5));

            list.Add(new ItemSubTypeModel(10, "Revive", "consumables", 3, 5, 1));

            list.Add(new ItemSubTypeModel(11, "Match", "consumables", 3, 7, 3));

            // Boost and Talisman are the only rows with a null fifth argument.
            list.Add(new ItemSubTypeModel(12, "Boost", "boosts", 1, null, null));

            list.Add(new ItemSubTypeModel(13, "Talisman", "talismans", 2, null, null));

            list.Add(new ItemSubTypeModel(14, "Axe", "axes", 1, 11, null));

            list.Add(new ItemSubTypeModel(15, "Dagger", "daggers", 1, 16, null));

            list.Add(new ItemSubTypeModel(16, "Leeching Poison", "consumables", 3, 14, 50));

            list.Add(new ItemSubTypeModel(17, "Crippling Poison", "consumables", 3, 20, 50));

            list.Add(new ItemSubTypeModel(18, "Wounding Poison", "consumables", 3, 18, 50));

            list.Add(new ItemSubTypeModel(19, "Acidic Poison", "consumables", 3, 17, 50));

            return list;
        }
    }
}
