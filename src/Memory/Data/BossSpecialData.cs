/*
 * Supplies the fixed boss specials as ID and name pairs; the protected GetData builds a new list
 * on every call.
 */
namespace Memory.Data
{
    using Memory.Models;
    using System;
    using System.Collections.Generic;

    public class BossSpecialData
    {
        protected List<BossSpecialModel> GetData()
        {
            var items = new List<BossSpecialModel>();

            items.Add(new BossSpecialModel(1, "Armor Regen"));
            items.Add(new BossSpecialModel(2, "HP Regen"));
            items.Add(new BossSpecialModel(3, "Ultimate"));
            items.Add(new BossSpecialModel(4, "Scramble"));

            return items;
        }
    }
}
