/*
 * Serializable record holding a currency type ID and its name, copied unchanged from the
 * constructor arguments.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class CurrencyTypeModel
    {
        public int CurrencyTypeID;
        public string Name;

        public CurrencyTypeModel(int currencytypeid, string name)
        {
            this.CurrencyTypeID = currencytypeid;
            this.Name = name;
        }
    }
}
