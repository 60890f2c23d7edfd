/*
 * Serializable record of a player level band from StartLevel to EndLevel, with starting HP, XP and
 * energy and a step for each. The constructor copies all nine integers unchanged. It checks
 * neither that StartLevel is at most EndLevel nor that the steps are positive.
 */
namespace Memory.Models
{
    using System;

    [Serializable]
    public class PlayerLevelRangeModel
    {
        public int PlayerLevelRangeID;
        public int StartLevel;
        public int EndLevel;
        public int StartHP;
        public int StartXP;
        public int StartEnergy;
        public int HPStep;
        public int XPStep;
        public int EnergyStep;

        public PlayerLevelRangeModel(int playerlevelrangeid, int startlevel, int endlevel, int starthp, int startxp, int startenergy, int hpstep, int xpstep, int energystep)
        {
            this.PlayerLevelRangeID = playerlevelrangeid;
            this.StartLevel = startlevel;
            this.EndLevel = endlevel;
            this.StartHP = starthp;
            this.StartXP = startxp;
            this.StartEnergy = startenergy;
            this.HPStep = hpstep;
            this.XPStep = xpstep;
            this.EnergyStep = energystep;
        }
    }
}
