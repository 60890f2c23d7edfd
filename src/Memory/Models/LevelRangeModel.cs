/*
 * Describes one range of levels: boss starting stats and their increments, board size in Across
 * and Down, the boss special with its value and time, energy cost, optional XP start and step, and
 * the level count. The constructor copies these values, then gathers this range's drop rows from
 * the shared store behind StateManager.Instance. That store must be filled first.
 */
namespace Memory.Models
{
    using Assets.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class LevelRangeModel
    {
        public int LevelRangeID;
        public int StartHP;
        public int StartArmor;
        public int StartDmg;
        public decimal StartSpeed;
        public decimal DmgIncr;
        public decimal TimeIncr;
        public int HPIncr;
        public decimal ArmorIncr;
        public int Across;
        public int Down;
        public decimal SpecialValue;
        public decimal SpecialTime;
        public int BossSpecialID;
        public int EnergyCost;
        public int? StartXP;
        public int? XPStep;
        public int Levels;

        /// <summary>
        /// This empty list lasts only until the constructor replaces it with the matching drop
        /// rows.
        /// </summary>
        public List<LevelRangeDropItemModel> LevelRangeDropItems { get; set; } = new List<LevelRangeDropItemModel>();

        public LevelRangeModel(int levelrangeid, int starthp, int startarmor, int startdmg, decimal startspeed, decimal dmgincr, decimal timeincr, int hpincr, decimal armorincr, int across, int down, decimal specialvalue, decimal specialtime, int bossspecialid, int energycost, int? startxp, int? xpstep, int levels)
        {
            this.LevelRangeID = levelrangeid;
            this.StartHP = starthp;
            this.StartArmor = startarmor;
            this.StartDmg = startdmg;
            this.StartSpeed = startspeed;
            this.DmgIncr = dmgincr;
            this.TimeIncr = timeincr;
            this.HPIncr = hpincr;
            this.ArmorIncr = armorincr;
            this.Across = across;
            this.Down = down;
            this.SpecialValue = specialvalue;
            this.SpecialTime = specialtime;
            this.BossSpecialID = bossspecialid;
            this.EnergyCost = energycost;
            this.StartXP = startxp;
            this.XPStep = xpstep;
            this.Levels = levels;

            // This must follow the assignment of LevelRangeID, which the filter reads. ToList
            // takes the matching rows once, so drop rows added to the store afterwards do not show
            // up here.
            this.LevelRangeDropItems = StateManager.Instance.dataManager.LevelRangeDropItemData.Data.Where(x => x.LevelRangeID == this.LevelRangeID).ToList();
        }
    }
}
