/*
 * A timed player effect: a type, a strength, a remaining time that CheckTimer lowers by one per
 * tick, and an id the caller may set. The decimal constructor truncates both numbers to int.
 */
using Assets.Scripts.Models;

namespace Assets.Scripts.Classes
{
    public class PlayerBuff
    {
        public PlayerBuff(PlayerBuffs BuffType, int Value, int Time)
        {
            buffType = BuffType;
            value = Value;
            time = Time;
        }

        public PlayerBuff(PlayerBuffs BuffType, decimal Value, decimal Time)
        {
            buffType = BuffType;
            value = (int)Value;
            time = (int)Time;
        }

        public PlayerBuffs buffType { get; set; }
        public int value { get; set; }
        public int time { get; set; }
        public int id { get; set; }
    }
}
