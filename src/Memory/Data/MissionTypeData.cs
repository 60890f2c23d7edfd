/*
 * Supplies five mission type rows, with IDs 1 to 5, to MissionTypeDataManager, which caches them.
 */
using System;
using System.Collections.Generic;
using Memory.Models;

namespace Memory.Data
{
    public class MissionTypeData
    {
        /// <summary>
        /// Returns a fresh list on each call, so the manager calls it once and reuses the result.
        /// </summary>
        protected List<MissionTypeModel> GetData()
        {
            List<MissionTypeModel> missiontypes = new List<MissionTypeModel>();

			missiontypes.Add(new MissionTypeModel(1, "Complete Battle (Daily)"));
			missiontypes.Add(new MissionTypeModel(2, "Win Battle (Daily)"));
			missiontypes.Add(new MissionTypeModel(3, "Clear Level"));
			missiontypes.Add(new MissionTypeModel(4, "Enhance Card (Daily)"));
			missiontypes.Add(new MissionTypeModel(5, "Complete All Dailies (Daily)"));

			return missiontypes;
        }
    }
}
