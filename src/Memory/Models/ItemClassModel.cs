/*
 * Holds one item class: its rarity, optional subtype, sprite, value and cooldown ranges, name,
 * price and display data, plus the effect rows that belong to it. The constructor copies its
 * arguments and then pulls the matching ItemClassEffectModel rows from the shared store reached
 * through StateManager.Instance. That store must be loaded before any item class is built.
 */
namespace Memory.Models
{
    using Assets.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class ItemClassModel
    {
        public int ItemClassID;
        public int RarityID;
        public int? ItemSubTypeID;
        public string SpriteFileName;
        public decimal StartValue;
        public decimal EndValue;
        public decimal? CooldownStart;
        public decimal? CooldownEnd;
        public string ItemName;
        public int? CurrencyTypeID;
        public int? Cost;
        public int? ImageIndex;
        public int? ValueStep;
        public decimal? CooldownStep;
        public string Description;

        /// <summary>
        /// This empty list lasts only until the constructor replaces it with the matching effect
        /// rows.
        /// </summary>
        public List<ItemClassEffectModel> ItemClassEffects { get; set; } = new List<ItemClassEffectModel>();

        public ItemClassModel(int itemclassid, int rarityid, int? itemsubtypeid, string spritefilename, decimal startvalue, decimal endvalue, decimal? cooldownstart, decimal? cooldownend, string itemname, int? currencytypeid = null, int? cost = null, int? imageindex = null, int? valuestep = null, decimal? cooldownstep = null, string description = null)
        {
            this.ItemClassID = itemclassid;
            this.RarityID = rarityid;
            this.ItemSubTypeID = itemsubtypeid;
            this.SpriteFileName = spritefilename;
            this.StartValue = startvalue;
            this.EndValue = endvalue;
            this.CooldownStart = cooldownstart;
            this.CooldownEnd = cooldownend;
            this.ItemName = itemname;
            this.CurrencyTypeID = currencytypeid;
            this.Cost = cost;
            this.ImageIndex = imageindex;
            this.ValueStep = valuestep;
            this.CooldownStep = cooldownstep;
            this.Description = description;

            // This must run after ItemClassID is set, because the filter reads it. ToList copies
            // the matches once, so effect rows added to the store later never appear on this
            // object.
            this.ItemClassEffects = StateManager.Instance.dataManager.ItemClassEffectData.Data.Where(x => x.ItemClassID == this.ItemClassID).ToList();
        }
    }
}
