/*
 * Plain boss stats. BossLogic extends it, counting attacks down from Speed and specials from
 * specialTime, with specialValue as the strength of the special.
 */
using Memory.Models;

namespace Assets.Scripts.Models.GameModels
{
    public class BossModel
    {
        public int HP { get; set; }
        public int MaxHP { get; set; }
        public int Armor { get; set; }
        public int Speed { get; set; }
        public int Damage { get; set; }
        public BossSpecialEnum special { get; set; }
        public decimal specialTime { get; set; }
        public decimal specialValue { get; set; }
    }
}
