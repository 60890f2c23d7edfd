/*
 * Serializable row tying an effect to an item class, with an optional value, cooldown and start
 * grade plus an integer percentage. ItemClassModel's constructor collects these rows by
 * ItemClassID, so that field decides which class a row joins.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class ItemClassEffectModel
    {
        public int ItemClassID;
        public int EffectID;
        public decimal? Value;
        public decimal? Cooldown;
        public int? StartGradeID;
        public int Pct;

        public ItemClassEffectModel(int itemclassid, int effectid, decimal? value, decimal? cooldown, int? startgradeid, int pct)
        {
            this.ItemClassID = itemclassid;
            this.EffectID = effectid;
            this.Value = value;
            this.Cooldown = cooldown;
            this.StartGradeID = startgradeid;
            this.Pct = pct;
        }
    }
}
