/*
 * Supplies the two currency types as ID and name pairs; GetData builds a new list on each call, so
 * changes to one result never carry into the next.
 */
namespace Memory.Data
{
    using Memory.Models;
    using System;
    using System.Collections.Generic;

    public class CurrencyTypeData
    {
        protected List<CurrencyTypeModel> GetData()
        {
            var items = new List<CurrencyTypeModel>();

            items.Add(new CurrencyTypeModel(1, "Coins"));
            items.Add(new CurrencyTypeModel(2, "Gems"));

            return items;
        }
    }
}
