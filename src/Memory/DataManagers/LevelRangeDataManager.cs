/*
 * Caches level range rows and finds one by LevelRangeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class LevelRangeDataManager : LevelRangeData
    {
        private List<LevelRangeModel> _data;

		/// <summary>
		/// The first read calls GetData. Later reads return the same list, including any changes
		/// made to it.
		/// </summary>
		public List<LevelRangeModel> Data
		{
			get
			{
				if (_data == null)
        		{
         		   _data = GetData();
        		}
        		return _data;
			}
		}

		/// <summary>
		/// Static lookup against the shared dataManager. It returns the first row with a matching
		/// LevelRangeID, or the default value.
		/// </summary>
		public static LevelRangeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.LevelRangeData.Data
				.Where((x => (x.LevelRangeID == id)))
				.FirstOrDefault();
		}
    }
}
