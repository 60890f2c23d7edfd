/*
 * Caches item class effect rows and looks one up by its EffectID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class ItemClassEffectDataManager : ItemClassEffectData
    {
        private List<ItemClassEffectModel> _data;

		/// <summary>
		/// Fills _data from GetData the first time only; later reads share that list.
		/// </summary>
		public List<ItemClassEffectModel> Data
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
		/// Matches on EffectID, so when several rows share an EffectID only the earliest in list
		/// order is returned. It gives the default value when none matches.
		/// </summary>
		public static ItemClassEffectModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.ItemClassEffectData.Data
				.Where((x => (x.EffectID == id)))
				.FirstOrDefault();
		}
    }
}
