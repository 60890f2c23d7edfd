/*
 * Caches drop item rows and finds one by DropItemID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class DropItemDataManager : DropItemData
    {
        private List<DropItemModel> _data;

		/// <summary>
		/// GetData runs only while _data is null, so later reads reuse that list.
		/// </summary>
		public List<DropItemModel> Data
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
		/// Looks only in the list on StateManager.Instance.dataManager. If several rows share an
		/// ID, the earliest wins; if none matches, it returns the default value.
		/// </summary>
		public static DropItemModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.DropItemData.Data
				.Where((x => (x.DropItemID == id)))
				.FirstOrDefault();
		}
    }
}
