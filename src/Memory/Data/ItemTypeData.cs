/*
 * Builds a new list of the three ItemTypeModel rows, ids 1 to 3, on each GetData call.
 * ItemSubTypeData uses these same three values.
 */
using UnityEngine;
using System.Collections.Generic;

using Memory.Models;

namespace Memory.Data
{
    public class ItemTypeData
    {
        protected List<ItemTypeModel> GetData()
        {
            List<ItemTypeModel> list = new List<ItemTypeModel>();

            list.Add(new ItemTypeModel(1, "Card"));

            list.Add(new ItemTypeModel(2, "Talisman"));

            list.Add(new ItemTypeModel(3, "Consumable"));

            return list;
        }
    }
}
