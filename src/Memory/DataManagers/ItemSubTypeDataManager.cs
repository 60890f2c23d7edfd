/*
 * Caches item subtype rows and finds one by ItemSubTypeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class ItemSubTypeDataManager : ItemSubTypeData
    {
        private List<ItemSubTypeModel> _data;

		/// <summary>
		/// GetData runs on the first read; every later read returns the cached list.
		/// </summary>
		public List<ItemSubTypeModel> Data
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
		/// Reads through StateManager.Instance.dataManager and returns the first row whose
		/// ItemSubTypeID equals id, or the default value.
		/// </summary>
		public static ItemSubTypeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.ItemSubTypeData.Data
				.Where((x => (x.ItemSubTypeID == id)))
				.FirstOrDefault();
		}
    }
}
