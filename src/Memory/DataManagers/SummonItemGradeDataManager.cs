/*
 * Holds summon item grade records, loading them through the inherited GetData on the first read of
 * Data and caching that list, and offers lookup of a record by its grade id.
 */
namespace Memory.DataManagers
{
    using Assets.Utils;
    using Memory.Data;
    using Memory.Models;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class SummonItemGradeDataManager : SummonItemGradeData
    {
        #region Properties

        /// <summary>
        /// The SummonItemGrade Data.
        /// </summary>
        private List<SummonItemGradeModel> _data { get; set; }
        public List<SummonItemGradeModel> Data
        {
            get
            {
                if (this._data == null)
                {
                    // Later reads reuse this cached list, so GetData is called again only while
                    // the cache is still null.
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
        public static SummonItemGradeModel GetById(int id)
        {
            return StateManager.Instance.dataManager.SummonItemGradeData.Data.Where(x => x.SummonItemGradeID == id).FirstOrDefault();
        }

        #endregion Pulic Methods
    }
}
