/*
 * Holds summon item records, loading them through the inherited GetData on the first read of Data
 * and caching that list, and offers lookup of a record by its summon item id.
 */
namespace Memory.DataManagers
{
    using Assets.Utils;
    using Memory.Data;
    using Memory.Models;
    using System.Collections.Generic;
    using System.Linq;

    public class SummonItemDataManager : SummonItemData
    {
        #region Properties

        /// <summary>
        /// The SummonItem Data.
        /// </summary>
        private List<SummonItemModel> _data { get; set; }
        public List<SummonItemModel> Data
        {
            get
            {
                if (this._data == null)
                {
                    this._data = this.GetData();
                }

                return this._data;
            }
        }

        #endregion Properties

        #region Pulic Methods

        /// <summary>
        /// Reads through the StateManager singleton, so dataManager must be set; returns the first
        /// record with that id, or null when none has it.
        /// </summary>
        public static SummonItemModel GetById(int id)
        {
            return StateManager.Instance.dataManager.SummonItemData.Data.Where(x => x.SummonItemID == id).FirstOrDefault();
        }

        #endregion Pulic Methods
    }
}
