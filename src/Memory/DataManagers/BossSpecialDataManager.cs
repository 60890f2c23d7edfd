/*
 * Caches boss special rows and looks one up by BossSpecialID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class BossSpecialDataManager : BossSpecialData
    {
        private List<BossSpecialModel> _data;

		/// <summary>
		/// Calls GetData on first read only, then returns the same list. Changes that callers make
		/// to it are seen by later reads and by GetById.
		/// </summary>
		public List<BossSpecialModel> Data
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
		/// Searches only the manager held at StateManager.Instance.dataManager. It returns the
		/// first row in list order whose BossSpecialID equals id, or the default value if none
		/// does.
		/// </summary>
		public static BossSpecialModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.BossSpecialData.Data
				.Where((x => (x.BossSpecialID == id)))
				.FirstOrDefault();
		}
    }
}
