/*
 * Caches item class rows and finds one by ItemClassID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class ItemClassDataManager : ItemClassData
    {
        private List<ItemClassModel> _data;

		/// <summary>
		/// Built on first access; the same list object is returned afterwards, so edits to it
		/// persist.
		/// </summary>
		public List<ItemClassModel> Data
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
		/// Searches the shared dataManager's list in order. It gives the first row with a matching
		/// ItemClassID, or the default value when none matches.
		/// </summary>
		public static ItemClassModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.ItemClassData.Data
				.Where((x => (x.ItemClassID == id)))
				.FirstOrDefault();
		}
    }
}
