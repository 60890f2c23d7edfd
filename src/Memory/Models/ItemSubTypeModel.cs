/*
 * Serializable record of an item subtype: name, sprite file, parent item type ID, an optional
 * effect ID and an optional maximum quantity. The constructor copies the arguments as given, and
 * EffectID and MaxQty may be null.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class ItemSubTypeModel
    {
        public int ItemSubTypeID;
        public string Name;
        public string SpriteFileName;
        public int ItemTypeID;
        public int? EffectID;
        public int? MaxQty;

        public ItemSubTypeModel(int itemsubtypeid, string name, string spritefilename, int itemtypeid, int? effectid, int? maxqty)
        {
            this.ItemSubTypeID = itemsubtypeid;
            this.Name = name;
            this.SpriteFileName = spritefilename;
            this.ItemTypeID = itemtypeid;
            this.EffectID = effectid;
            this.MaxQty = maxqty;
        }
    }
}
