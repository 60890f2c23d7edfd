/*
 * Serializable record pairing a boss special ID with its description; the constructor only copies
 * its two arguments.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class BossSpecialModel
    {
        public int BossSpecialID;
        public string Description;

        public BossSpecialModel(int bossspecialid, string description)
        {
            this.BossSpecialID = bossspecialid;
            this.Description = description;
        }
    }
}
