/*
 * Caches the rows built by PlayerLevelRangeData and finds one by PlayerLevelRangeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class PlayerLevelRangeDataManager : PlayerLevelRangeData
    {
        private List<PlayerLevelRangeModel> _data;

		/// <summary>
		/// Builds the single-row list from GetData on first read and returns that same list
		/// afterwards.
		/// </summary>
		public List<PlayerLevelRangeModel> Data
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
		/// Looks in the shared dataManager's list and returns the matching row, or the default
		/// value when PlayerLevelRangeID differs from id.
		/// </summary>
		public static PlayerLevelRangeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.PlayerLevelRangeData.Data
				.Where((x => (x.PlayerLevelRangeID == id)))
				.FirstOrDefault();
		}
    }
}
