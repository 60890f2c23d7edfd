/*
 * Serializable record of one rarity: image index, level factor, name, and the first and last grade
 * IDs it spans. The constructor stores the grade bounds as given, without checking that
 * StartGradeID does not exceed EndGradeID.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class RarityModel
    {
        public int RarityID;
        public int ImageIndex;
        public decimal LevelFactor;
        public int StartGradeID;
        public int EndGradeID;
        public string Name;

        public RarityModel(int rarityid, int imageindex, decimal levelfactor, int startgradeid, int endgradeid, string name)
        {
            this.RarityID = rarityid;
            this.ImageIndex = imageindex;
            this.LevelFactor = levelfactor;
            this.StartGradeID = startgradeid;
            this.EndGradeID = endgradeid;
            this.Name = name;
        }
    }
}
