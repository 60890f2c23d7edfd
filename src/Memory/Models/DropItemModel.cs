/*
 * Serializable record of one drop item, copied from the constructor without checks. SummonItemID
 * and Description may be null, so test SummonItemID.HasValue before reading its Value.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class DropItemModel
    {
        public int DropItemID;
        public string Name;
        public int ImageIndex;
        public int? SummonItemID;
        public string Description;

        public DropItemModel(int dropitemid, string name, int imageindex, int? summonitemid, string description)
        {
            this.DropItemID = dropitemid;
            this.Name = name;
            this.ImageIndex = imageindex;
            this.SummonItemID = summonitemid;
            this.Description = description;
        }
    }
}
