/*
 * Serializable record pairing an item type ID with its description, both copied straight from the
 * constructor.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class ItemTypeModel
    {
        public int ItemTypeID;
        public string Description;

        public ItemTypeModel(int itemtypeid, string description)
        {
            this.ItemTypeID = itemtypeid;
            this.Description = description;
        }
    }
}
