/*
 * Holds rarity records, loading them through the inherited GetData on the first read of Data and
 * caching that list, and offers lookup of a record by its rarity id.
 */
namespace Memory.DataManagers
{
    using Assets.Utils;
    using Memory.Data;
    using Memory.Models;
    using System.Collections.Generic;
    using System.Linq;

    public class RarityDataManager : RarityData
    {
        #region Properties

        /// <summary>
        /// The Rarity Data.
        /// </summary>
        private List<RarityModel> _data { get; set; }
        public List<RarityModel> Data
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
        public static RarityModel GetById(int id)
        {
            return StateManager.Instance.dataManager.RarityData.Data.Where(x => x.RarityID == id).FirstOrDefault();
        }

        #endregion Pulic Methods
    }
}
