/*
 * Caches currency type rows and finds one by CurrencyTypeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class CurrencyTypeDataManager : CurrencyTypeData
    {
        private List<CurrencyTypeModel> _data;

		/// <summary>
		/// The list is built on first access and the same instance is returned afterwards.
		/// </summary>
		public List<CurrencyTypeModel> Data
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
		/// Static, so it reads the shared dataManager's list rather than this object's. It gives
		/// the first match by CurrencyTypeID, or the default value.
		/// </summary>
		public static CurrencyTypeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.CurrencyTypeData.Data
				.Where((x => (x.CurrencyTypeID == id)))
				.FirstOrDefault();
		}
    }
}
