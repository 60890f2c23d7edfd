/*
 * Caches effect rows and finds one by EffectID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class EffectDataManager : EffectData
    {
        private List<EffectModel> _data;

		/// <summary>
		/// The first read fills _data from GetData, and later reads return that same list.
		/// </summary>
		public List<EffectModel> Data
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
		/// Reads the shared manager's list and returns the first row whose EffectID equals id, or
		/// the default value.
		/// </summary>
		public static EffectModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.EffectData.Data
				.Where((x => (x.EffectID == id)))
				.FirstOrDefault();
		}
    }
}
