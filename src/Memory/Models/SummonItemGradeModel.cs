/*
 * Serializable row giving the integer percentage for one rarity under one summon item.
 * SummonItemModel collects these rows by matching SummonItemID.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class SummonItemGradeModel
    {
        public int SummonItemGradeID;
        public int SummonItemID;
        public int RarityID;
        public int Pct;

        public SummonItemGradeModel(int summonitemgradeid, int summonitemid, int rarityid, int pct)
        {
            this.SummonItemGradeID = summonitemgradeid;
            this.SummonItemID = summonitemid;
            this.RarityID = rarityid;
            this.Pct = pct;
        }
    }
}
