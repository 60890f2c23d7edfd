/*
 * Caches the rows built by MissionData and finds one by MissionID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class MissionDataManager : MissionData
    {
        private List<MissionModel> _data;

		/// <summary>
		/// Calls MissionData.GetData on first read only, so its hundred-plus rows are built once.
		/// </summary>
		public List<MissionModel> Data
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
		/// Searches the shared dataManager's list and returns the first row with a matching
		/// MissionID, or the default value.
		/// </summary>
		public static MissionModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.MissionData.Data
				.Where((x => (x.MissionID == id)))
				.FirstOrDefault();
		}
    }
}
