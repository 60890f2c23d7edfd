/*
 * Caches item type rows and finds one by ItemTypeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class ItemTypeDataManager : ItemTypeData
    {
        private List<ItemTypeModel> _data;

		/// <summary>
		/// Loads the rows from GetData when first read and keeps them in _data.
		/// </summary>
		public List<ItemTypeModel> Data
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
		/// Looks in the shared dataManager's list and returns the earliest match on ItemTypeID, or
		/// the default value.
		/// </summary>
		public static ItemTypeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.ItemTypeData.Data
				.Where((x => (x.ItemTypeID == id)))
				.FirstOrDefault();
		}
    }
}
