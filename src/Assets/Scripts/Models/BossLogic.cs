/*
 * Runs the boss's combat clock and its debuffs on top of the plain boss stats. Callers set
 * NextAttack and NextUltimate, then call Initialize to copy them into private countdowns. After
 * that, CheckTimer is called each time the game advances. It runs the countdowns at a rate cut by
 * slow and cripple, and fires BossAttack or UseSpecial when one reaches zero. It also applies
 * bleed and acid damage, then ages and prunes the debuffs. Damage and the debuff list are passed
 * out through the game controller held in StateManager.
 */
using Assets.Utils;
using Memory.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class BossLogic : GameModels.BossModel
    {
        /// <summary>
        /// baseAttack and baseUltimate are the live countdowns to the next attack and the next
        /// special, reset from Speed and specialTime after each one fires.
        /// </summary>
        private decimal baseAttack;
        private decimal baseUltimate;
        private decimal slowAttack;
        private decimal slowUltimate;

        /// <summary>
        /// AddDebuff merges same-type entries, so when the list is filled through it there is one
        /// entry per type, and GetDebuff returns the first match.
        /// </summary>
        public List<BossDebuff> debuffs { get; set; } = new List<BossDebuff>();

        /// <summary>
        /// Recomputed on every unstunned CheckTimer as baseAttack scaled by one plus the
        /// speed-reduction fraction; it is also the seed that Initialize reads.
        /// </summary>
        public decimal NextAttack { get; set; }

        public decimal NextUltimate { get; set; }

        public BossDebuff GetDebuff(BossDebuffs debuffType)
        {
            return debuffs.Where(x => x.debuffType == debuffType).FirstOrDefault();
        }

        /// <summary>
        /// Must run after NextAttack and NextUltimate are set; otherwise the countdowns start at
        /// zero and the first CheckTimer fires at once.
        /// </summary>
        public void Initialize()
        {
            baseAttack = NextAttack;
            baseUltimate = NextUltimate;
        }

        private void CheckDebuffTime(BossDebuff debuff)
        {
            debuff.time -= 1;
        }

        /// <summary>
        /// Both this and DebuffValue return 0 when the boss has no debuff of that type.
        /// </summary>
        public int DebuffTime(BossDebuffs debuffType)
        {
            var item = GetDebuff(debuffType);
            return item == null ? 0 : item.time;
        }

        public int DebuffValue(BossDebuffs debuffType)
        {
            var item = GetDebuff(debuffType);
            return item == null ? 0 : item.value;
        }

        /// <summary>
        /// A repeat of an existing type is folded in at 60%, rounded up, and the passed object is
        /// dropped. For example, a held debuff with time 5 and value 10, plus a new one with time 4
        /// and value 7, becomes time 8 and value 15. A new type is stored as the passed object
        /// itself.
        /// </summary>
        public void AddDebuff(BossDebuff debuff)
        {
            var item = GetDebuff(debuff.debuffType);
            if (item != null)
            {
                item.time += Mathf.CeilToInt(debuff.time * 0.6f);
                item.value += Mathf.CeilToInt(debuff.value * 0.6f);
            }
            else
            {
                debuffs.Add(debuff);
            }
        }

        public void CheckTimer()
        {
            var boss = StateManager.Instance.gameVariables.boss;

            var st = GetDebuff(BossDebuffs.Stun);
            var sl = GetDebuff(BossDebuffs.Slow);
            var bl = GetDebuff(BossDebuffs.Bleed);
            var cr = GetDebuff(BossDebuffs.Cripple);
            var ac = GetDebuff(BossDebuffs.Acid);

            // A stun freezes both countdowns, but bleed, acid and debuff ageing below still run.
            if (st == null)
            {
                // reduce is the percent of normal speed left: 100 minus the slow and cripple
                // values, floored at 10. Slow 30 and cripple 20 give 50, so the countdown drops
                // 0.5 per call and NextAttack is 1.5 times baseAttack.
                var reduce = 100;
                if (sl != null)
                {
                    reduce -= sl.value;
                }
                if (cr != null)
                {
                    reduce -= cr.value;
                }
                if (reduce < 10)
                {
                    reduce = 10;
                }

                baseAttack = baseAttack - (1 * ((decimal)reduce / 100));
                NextAttack = baseAttack * (1 + (100 - (decimal)reduce) / 100);

                // At zero or below, the boss attacks and the countdown restarts from Speed; any
                // overshoot below zero is discarded.
                if (baseAttack <= 0)
                {
                    BossAttack();
                    baseAttack = Speed;
                }

                // A specialTime of zero or less turns the special countdown off.
                if (specialTime > 0)
                {
                    baseUltimate = baseUltimate - (1 * ((decimal)reduce / 100));
                    NextUltimate = baseUltimate * (1 + (100 - (decimal)reduce) / 100);

                    if (baseUltimate <= 0)
                    {
                        UseSpecial();
                        baseUltimate = specialTime;
                    }
                }
            }

            // Bleed deals its full value to boss HP on every call.
            if (bl != null)
            {
                StateManager.Instance.gameVariables.gameController.DamageBoss(bl.value);
            }

            if (ac != null)
            {
                // Acid eats armor first and the rest goes to HP: armor 3 and acid 5 give 3 armor
                // damage and 2 HP damage. Zero amounts are not sent.
                var dmgArmor = boss.Armor >= ac.value ? ac.value : boss.Armor;
                var dmgHP = ac.value - dmgArmor;

                if (dmgArmor != 0)
                {
                    StateManager.Instance.gameVariables.gameController.DamageBossArmor(dmgArmor);
                }

                if (dmgHP != 0)
                {
                    StateManager.Instance.gameVariables.gameController.DamageBoss(dmgHP);
                }
            }

            // Ageing comes after the damage, so a debuff with time 1 still acts on this call
            // before it is removed.
            CheckTimers();
        }

        /// <summary>
        /// Decrements every debuff in place, keeps only those with time above zero, then reports
        /// the survivors.
        /// </summary>
        public void CheckTimers()
        {
            foreach (var item in debuffs)
            {
                CheckDebuffTime(item);
            }
            debuffs = debuffs.Where(x => x.time > 0).ToList();
            SetDebuffs();
        }

        public void SetDebuffs()
        {
            // The controller receives only the types, ordered from the soonest to expire to the
            // latest.
            StateManager.Instance.gameVariables.gameController.SetDebuffs(debuffs.OrderBy(x => x.time).Select(x => x.debuffType).ToList());
        }

        public void BossAttack(bool special = false)
        {
            float mod = 1;

            var player = StateManager.Instance.gameVariables.player;
            var g = StateManager.Instance.gameVariables.gameController;
            // Every attack costs stamina equal to LevelRangeID / 10 rounded up, for example 3 for
            // range 25. Once stamina is below zero, the hit is multiplied by 1.5.
            player.Stamina -= Mathf.CeilToInt(StateManager.Instance.gameVariables.LevelRange.LevelRangeID / 10f);
            if (player.Stamina < 0)
            {
                mod = 1.5f;
            }

            int dmg;
            if (special)
            {
                // A special hit uses specialValue rounded up instead of Damage.
                dmg = (int)Math.Ceiling(specialValue);
            }
            else
            {
                dmg = Damage;
            }

            dmg = Mathf.CeilToInt(dmg * mod);

            int dmgArmor = 0;
            int remainDmg = 0;

            // Player armor absorbs up to its value and the rest hits HP: 10 damage against 4 armor
            // gives 4 armor damage and 6 HP damage. Both controller calls run even with zero
            // amounts.
            if (player.Armor > 0)
            {
                dmgArmor = player.Armor > dmg ? dmg : player.Armor;
            }
            remainDmg = dmg - dmgArmor;

            g.DamagePlayer(remainDmg);
            g.DamagePlayerArmor(dmgArmor);
        }
        public void ClearDebuffs()
        {
            debuffs.Clear();
            SetDebuffs();
        }

        /// <summary>
        /// The explosion sound plays for every special; enum values with no case do nothing else.
        /// </summary>
        public void UseSpecial()
        {
            var g = StateManager.Instance.gameVariables.gameController;
            SoundController.Instance.PlaySound(SoundsEnum.Explosion);
            switch (special)
            {
                // Negative damage restores: Armor_Regen adds armor and wipes all boss debuffs,
                // while HP_Regen adds HP and clears the player's buffs.
                case BossSpecialEnum.Armor_Regen:
                    g.DamageBossArmor((int)Math.Ceiling(specialValue) * -1);
                    ClearDebuffs();
                    break;
                case BossSpecialEnum.HP_Regen:
                    g.DamageBoss((int)Math.Ceiling(specialValue) * -1);
                    StateManager.Instance.gameVariables.player.ClearBuffs();
                    break;
                case Memory.Models.BossSpecialEnum.Scramble:
                    StateManager.Instance.gameVariables.boardController.Scramble();
                    break;
                case BossSpecialEnum.Ultimate:
                    BossAttack(true);
                    break;
            }
        }

        /// <summary>
        /// Ends bleed early for a lump sum of time × value × dmgPct / 100, truncated: time 4, value
        /// 5 and dmgPct 50 give 10. Without a bleed, nothing happens.
        /// </summary>
        public void TerminateBleed(float dmgPct)
        {
            var debuff = GetDebuff(BossDebuffs.Bleed);
            if (debuff != null)
            {
                var dmg = (int)(debuff.time * debuff.value * (dmgPct / 100));
                if (dmg != 0)
                {
                    StateManager.Instance.gameVariables.gameController.DamageBoss(dmg);
                }
                debuffs.Remove(debuff);
                SetDebuffs();
            }
        }
    }
}
