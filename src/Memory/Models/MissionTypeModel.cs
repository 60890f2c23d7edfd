/*
 * Serializable record pairing a mission type ID with its description, copied unchanged from the
 * constructor.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class MissionTypeModel
    {
        public int MissionTypeID;
        public string Description;

        public MissionTypeModel(int missiontypeid, string description)
        {
            this.MissionTypeID = missiontypeid;
            this.Description = description;
        }
    }
}
