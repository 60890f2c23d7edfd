/*
 * Records one boss debuff: its kind, a strength value, and a remaining duration that BossLogic
 * lowers by one on each timer check.
 */
using Assets.Scripts.Models.GameModels;
using Assets.Utils;
using Memory.Models;

namespace Assets.Scripts.Models
{
    public class BossDebuff
    {
        public BossDebuff(BossDebuffs DebuffType, int Value, int Time)
        {
            debuffType = DebuffType;
            value = Value;
            time = Time;
        }

        public BossDebuffs debuffType { get; set; }
        public int value { get; set; }
        public int time { get; set; }
    }
}
