/*
 * Holds one summon offer: description texts, single and ten-pull costs, its drop item, color,
 * display flag, optional item type, and its rarity rows. The constructor copies the arguments,
 * then takes every SummonItemGradeModel with a matching SummonItemID from the shared store behind
 * StateManager.Instance. That store must be loaded first.
 */
namespace Memory.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Utils;

    [Serializable]
    public class SummonItemModel
    {
        public int SummonItemID;
        public string Description;
        public string SubDescription;
        public int SingleCost;
        public int TenCost;
        public int DropItemID;
        public string Color;
        public bool Display;
        public int? ItemTypeID;
        public List<SummonItemGradeModel> SummonItemGrades { get; set; } = new List<SummonItemGradeModel>();

        public SummonItemModel(int summonitemid, string description, string subdescription, int singlecost, int tencost, int dropitemid, string color, bool display, int? itemtypeid)
        {
            SummonItemID = summonitemid;
            Description = description;
            SubDescription = subdescription;
            SingleCost = singlecost;
            TenCost = tencost;
            DropItemID = dropitemid;
            Color = color;
            Display = display;
            ItemTypeID = itemtypeid;

            // This runs after SummonItemID is assigned, because the filter reads it. ToList fixes
            // the matching rows at construction time.
            SummonItemGrades = Assets.Utils.StateManager.Instance.dataManager.SummonItemGradeData.Data.Where(x => x.SummonItemID == this.SummonItemID).ToList();
        }
    }
}
