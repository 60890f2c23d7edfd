/*
 * Caches grade rows and finds one by GradeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Memory.Data;
using Memory.Models;

namespace Memory.DataManagers
{
    public class GradeDataManager : GradeData
    {
        private List<GradeModel> _data;

		/// <summary>
		/// GetData is called only on the first read; the cached list is returned from then on.
		/// </summary>
		public List<GradeModel> Data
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
		/// Uses the dataManager on StateManager.Instance, not this instance, and returns the first
		/// matching GradeID or the default value.
		/// </summary>
		public static GradeModel GetById(int id)
		{
			return Assets.Utils.StateManager.Instance.dataManager.GradeData.Data
				.Where((x => (x.GradeID == id)))
				.FirstOrDefault();
		}
    }
}
