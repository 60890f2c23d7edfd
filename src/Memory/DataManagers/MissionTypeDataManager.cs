/*
 * Caches the rows built by MissionTypeData and finds one by MissionTypeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class MissionTypeDataManager : MissionTypeData
    {
        private List<MissionTypeModel> _data;

		/// <summary>
		/// The five rows from MissionTypeData.GetData are built on first read and reused
		/// afterwards.
		/// </summary>
		public List<MissionTypeModel> Data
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
		/// Reads the shared dataManager's list and returns the first row whose MissionTypeID equals
		/// id, or the default value.
		/// </summary>
		public static MissionTypeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.MissionTypeData.Data
				.Where((x => (x.MissionTypeID == id)))
				.FirstOrDefault();
		}
    }
}
