/*
 * Serializable record of one grade's level count, XP per level, drop reward and enhance cost,
 * copied unchanged. The last three fields are nullable, so read them through HasValue even though
 * GradeData fills every one.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class GradeModel
    {
        public int GradeID;
        public int Levels;
        public int XPPerLevel;
        public int? DropItemID;
        public int? DropItemQty;
        public int? EnhanceCost;

        public GradeModel(int gradeid, int levels, int xpperlevel, int? dropitemid, int? dropitemqty, int? enhancecost)
        {
            this.GradeID = gradeid;
            this.Levels = levels;
            this.XPPerLevel = xpperlevel;
            this.DropItemID = dropitemid;
            this.DropItemQty = dropitemqty;
            this.EnhanceCost = enhancecost;
        }
    }
}
