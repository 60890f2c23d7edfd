/*
 * Serializable record of one card effect. The constructor copies its five arguments unchanged, so
 * a -1 ImageIndex or a null Description is kept as given.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class EffectModel
    {
        public int EffectID;
        public string EffectName;
        public int ImageIndex;
        public bool Debuff;
        public string Description;

        public EffectModel(int effectid, string effectname, int imageindex, bool debuff, string description)
        {
            this.EffectID = effectid;
            this.EffectName = effectname;
            this.ImageIndex = imageindex;
            this.Debuff = debuff;
            this.Description = description;
        }
    }
}
