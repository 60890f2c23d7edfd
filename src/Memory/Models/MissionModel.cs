/*
 * Serializable record of a mission: its type, reset time, required quantity, and reward drop item
 * with an optional quantity. The constructor copies every argument unchanged and checks none of
 * them.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class MissionModel
    {
        public int MissionID;
        public int MissionTypeID;
        public int ResetTime;
        public int Qty;
        public int DropItemID;
        public int? DropItemQty;

        public MissionModel(int missionid, int missiontypeid, int resettime, int qty, int dropitemid, int? dropitemqty)
        {
            this.MissionID = missionid;
            this.MissionTypeID = missiontypeid;
            this.ResetTime = resettime;
            this.Qty = qty;
            this.DropItemID = dropitemid;
            this.DropItemQty = dropitemqty;
        }
    }
}
