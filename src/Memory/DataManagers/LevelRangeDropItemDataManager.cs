/*
 * Caches level range drop item rows and finds one by LRDropItemID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class LevelRangeDropItemDataManager : LevelRangeDropItemData
    {
        private List<LevelRangeDropItemModel> _data;

		/// <summary>
		/// GetData is invoked once, when _data is still null; afterwards the stored list is
		/// returned.
		/// </summary>
		public List<LevelRangeDropItemModel> Data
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
		/// Matches on LRDropItemID in the shared dataManager's list. The earliest match wins, and
		/// the default value is returned when nothing matches.
		/// </summary>
		public static LevelRangeDropItemModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.LevelRangeDropItemData.Data
				.Where((x => (x.LRDropItemID == id)))
				.FirstOrDefault();
		}
    }
}
