/*
 * Serializable row giving one drop item's chance and quantity bounds for a level range. Pct is a
 * long, and the constructor does not check that QtyMin is at most QtyMax. LevelRangeModel gathers
 * these rows by LevelRangeID.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class LevelRangeDropItemModel
    {
        public int LRDropItemID;
        public int LevelRangeID;
        public int DropItemID;
        public long Pct;
        public int QtyMin;
        public int QtyMax;

        public LevelRangeDropItemModel(int lrdropitemid, int levelrangeid, int dropitemid, long pct, int qtymin, int qtymax)
        {
            this.LRDropItemID = lrdropitemid;
            this.LevelRangeID = levelrangeid;
            this.DropItemID = dropitemid;
            this.Pct = pct;
            this.QtyMin = qtymin;
            this.QtyMax = qtymax;
        }
    }
}
