/*
 * Warrior rules for playing items. Staged boost cards are held in a list until played, and playing
 * one turns it into player buffs whose duration scales with rarity. Playing a weapon damages the
 * boss through DmgBoss, which combines a stamina bonus, Flamma and Boost percentages, armor, AP,
 * Crush and leech healing. After that, any card that is not a boost applies its subtype effect and
 * rolls its grade-gated class effects. Staged boosts and active buffs both feed back into these
 * checks, so the order of staging and playing changes the results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Assets.Utils;
using Memory.Models;
using Assets.Data;
using Assets.Models;
using Assets.Scripts.Models;
using Assets.Scripts.Models.GameModels;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Classes
{
    public class WarriorLogic : IClass
    {
        /// <summary>
        /// Boost cards staged but not yet played; ItemPlayed removes a card by UniqueID when it is
        /// played.
        /// </summary>
        private List<CardModel> boosts = new List<CardModel>();
        private Dictionary<CardModel, int> timeBoosts = new Dictionary<CardModel, int>();

        private bool IsWeapon(int subTypeId)
        {
            var subType = (ItemSubTypeEnum)subTypeId;
            return subType == ItemSubTypeEnum.Mace || subType == ItemSubTypeEnum.Spear ||
                subType == ItemSubTypeEnum.Sword || subType == ItemSubTypeEnum.Axe ||
                subType == ItemSubTypeEnum.Dagger;
        }

        /// <summary>
        /// Matches staged cards whose item class id equals the WarriorBoosts value, and falls back
        /// to timeBoosts only when none match.
        /// </summary>
        private List<CardModel> FindBoost(WarriorBoosts boost)
        {
            var boostList = boosts.Where(x => x.playerItem.ItemClass.ItemClassID == (int)boost).ToList();
            if (!boostList.Any())
            {
                boostList = timeBoosts.Where(x => x.Key.playerItem.ItemClass.ItemClassID == (int)boost).Select(x => x.Key).ToList();
            }

            return boostList;
        }

        private bool HasBoost(WarriorBoosts boost)
        {
            return FindBoost(boost).Any();
        }

        /// <summary>
        /// Bleed is allowed once the boss has no armor, or while Spartacus is staged, or while the
        /// player holds the Bleed buff that playing Spartacus grants.
        /// </summary>
        private bool AllowBleed()
        {
            if (StateManager.Instance.gameVariables.boss.Armor <= 0) return true;
            if (HasBoost(WarriorBoosts.Spartacus)) return true;
            if (StateManager.Instance.gameVariables.player.GetBuff(PlayerBuffs.Bleed) != null) return true;
            return false;
        }

        /// <summary>
        /// Returns cardDmg once if the subtype's own effect matches, or, for AP, if Tlahuicole is
        /// staged or an AP buff is active. It adds cardDmg again if a grade-eligible class effect
        /// wins its roll. Random.Range(1, 101) yields 1 to 100, so with Pct 30 the roll succeeds on
        /// 71 to 100, which is 30 of 100 values. With cardDmg 10 and both checks passing, the
        /// result is 20.
        /// </summary>
        private int GetModifierValue(PlayerItem item, int cardDmg, EffectEnum effect)
        {
            var itemSubType = item.ItemClass.SubType();
            var bonusDmg = 0;
            var player = StateManager.Instance.gameVariables.player;
            if ((itemSubType.EffectID.HasValue && itemSubType.EffectID.Value == (int)effect) ||
                (effect == EffectEnum.AP && (HasBoost(WarriorBoosts.Tlahuicole) || player.GetBuff(PlayerBuffs.AP) != null)))
            {
                bonusDmg = cardDmg;
            }
            var classEffect = item.ItemClass.ItemClassEffects.Where(x => (x.StartGradeID == null || x.StartGradeID.Value <= item.GradeID) && x.EffectID == (int)effect).FirstOrDefault();
            if (classEffect != null && Random.Range(1, 101) > 100 - classEffect.Pct)
            {
                bonusDmg += cardDmg;
            }
            return bonusDmg;
        }

        public void ItemStaged(CardModel card)
        {
            if(card.playerItem.ItemClass.ItemSubTypeID.Value == (int)ItemSubTypeEnum.Boost)
            {
                boosts.Add(card);
            }
        }

        public void ApplyEffect(EffectEnum effect, decimal value)
        {
            switch (effect)
            {
                case EffectEnum.Wound:
                    var bleed = StateManager.Instance.gameVariables.boss.GetDebuff(BossDebuffs.Bleed);
                    if (bleed != null)
                    {
                        // Damage is the bleed's value times its remaining time, scaled by value
                        // percent and rounded up. For example, bleed value 4 with time 5 and a
                        // Wound value of 50 gives ceil(20 × 0.5) = 10.
                        var dmgValue = (int)Math.Ceiling((decimal)(bleed.value * bleed.time) * (value / (decimal)100));
                        StateManager.Instance.gameVariables.gameController.DamageBoss(dmgValue);
                    }
                    break;
            }
        }

        public void ItemPlayed(CardModel card)
        {
            var itemSubType = card.playerItem.ItemClass.SubType();
            var subTypeId = (ItemSubTypeEnum)itemSubType.ItemSubTypeID;
            var thor = FindBoost(WarriorBoosts.Thor);
            if (subTypeId == ItemSubTypeEnum.Boost)
            {
                boosts = boosts.Where(x => x.UniqueID != card.UniqueID).ToList();
                // Boost duration is rarity id times 5; rarity 3 gives 15.
                var time = card.playerItem.Rarity.RarityID * 5;
                var buffType = PlayerBuffs.Boost;

                // Thor, Tlahuicole and Spartacus each add a second buff besides the main one built
                // below. Thor's extra Boost buff takes the first class effect's value, and its
                // main buff becomes Stun, whose value later serves as the stun length on each
                // weapon play.
                switch ((ItemClassEnum)card.playerItem.ItemClass.ItemClassID)
                {
                    case ItemClassEnum.Thor: 
                        buffType = PlayerBuffs.Stun;
                        var playerAddBuff = new PlayerBuff(PlayerBuffs.Boost, card.playerItem.ItemClass.ItemClassEffects[0].Value.Value, time);
                        StateManager.Instance.gameVariables.gameController.AddBuff(playerAddBuff);
                        break;
                    case ItemClassEnum.Tlahuicole:
                        var playerApBuff = new PlayerBuff(PlayerBuffs.Boost, card.playerItem.Value, time);
                        StateManager.Instance.gameVariables.gameController.AddBuff(playerApBuff);
                        buffType = PlayerBuffs.AP;
                        break;
                    case ItemClassEnum.Flamma:
                        buffType = PlayerBuffs.Boost;
                        break;
                    case ItemClassEnum.Spartacus:
                        var playerDmgBuff = new PlayerBuff(PlayerBuffs.Boost, card.playerItem.Value, time);
                        StateManager.Instance.gameVariables.gameController.AddBuff(playerDmgBuff);
                        buffType = PlayerBuffs.Bleed;
                        break;
                }
                var playerBuff = new PlayerBuff(buffType, card.playerItem.Value, time);
                // The main buff is tagged with the boost's item class id.
                playerBuff.id = card.playerItem.ItemClass.ItemClassID;
                StateManager.Instance.gameVariables.gameController.AddBuff(playerBuff);
            }
            // Boost cards end here; everything below applies only to non-boost items.
            if (subTypeId == ItemSubTypeEnum.Boost) return;


            if (IsWeapon(itemSubType.ItemSubTypeID))
            {
                DmgBoss(card.playerItem);
                // The Thor stun applies only to cards, and its duration is the Thor
                // card's value.
                if (thor.Count > 0 && itemSubType.ItemTypeID == (int)ItemTypeEnum.Card)
                {
                    EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Stun, 0, thor[0].playerItem.Value));
                }
                // While the Stun buff lasts, every weapon play stuns the boss for the buff's
                // value.
                var stun = StateManager.Instance.gameVariables.player.GetBuff(PlayerBuffs.Stun);
                if (stun != null)
                {
                    EffectLogic.ApplyEffect(new GameEffect(EffectEnum.Stun, 0, stun.value));
                }
            }
            // Flamma values and the Boost buff value are summed as a percentage. For example, 20 +
            // 10 gives a multiplier of 1.30.
            var boostMod = 1 + (GetBoostValue() / (decimal)100);

            if (itemSubType.EffectID.HasValue)
            {
                var effect = (EffectEnum)itemSubType.EffectID.Value;
                if (effect == EffectEnum.Bleed && AllowBleed())
                {
                    // Bleed is spread over the cooldown: each tick carries ceil(value × 3 ×
                    // boostMod / cooldown). With value 10, boostMod 1.3 and cooldown 4, that is
                    // ceil(39 / 4) = 10 for 4 ticks.
                    EffectLogic.ApplyEffect(new GameEffect(effect, Math.Ceiling((card.playerItem.Value * 3) * boostMod / card.playerItem.Cooldown), card.playerItem.Cooldown));
                }
                else if (effect != EffectEnum.Bleed)
                {
                    EffectLogic.ApplyEffect(new GameEffect(effect, card.playerItem.Value, card.playerItem.Cooldown));
                }
                
            }
            // Only class effects unlocked at the item's grade are considered, the same gate
            // GetModifierValue uses.
            foreach (var cEffect in card.playerItem.ItemClass.ItemClassEffects.Where(x => x.StartGradeID == null || x.StartGradeID.Value <= card.playerItem.GradeID).ToList())
            {
                var effect = (EffectEnum)cEffect.EffectID;
                // Like the roll in GetModifierValue, this succeeds on Pct of 100 values. Leech is
                // handled in DmgBoss instead.
                if (effect != EffectEnum.Leech && Random.Range(1, 101) > (100 - cEffect.Pct)) 
                {
                    // AP and Crush are skipped because DmgBoss already turned them into damage;
                    // Bleed goes through AllowBleed below.
                    if (effect != EffectEnum.AP && effect != EffectEnum.Crush && effect != EffectEnum.Bleed)
                    {
                        // A class effect's own value overrides the item value, and a missing
                        // cooldown becomes 0.
                        var effectValue = cEffect.Value.HasValue ? cEffect.Value.Value : card.playerItem.Value;
                        EffectLogic.ApplyEffect(new GameEffect(effect, effectValue, cEffect.Cooldown.HasValue ? cEffect.Cooldown.Value : 0));
                    }
                    if(effect == EffectEnum.Bleed && AllowBleed())
                    {
                        EffectLogic.ApplyEffect(new GameEffect(effect, Math.Ceiling((card.playerItem.Value * 3) * boostMod / card.playerItem.Cooldown), card.playerItem.Cooldown));
                    }
                }
            }
        }

        private decimal GetBoostValue()
        {
            decimal dmg = 0;
            var player = StateManager.Instance.gameVariables.player;
            foreach (var item in FindBoost(WarriorBoosts.Flamma))
            {
                dmg += item.playerItem.Value;
            }
            var playerBuff = player.GetBuff(PlayerBuffs.Boost);
            if (playerBuff != null) dmg += playerBuff.value;
            return dmg;
        }

        /// <summary>
        /// Works out boss damage and applies it. Flat damage goes to armor first. AP damage, and
        /// any flat damage left over after armor breaks, goes to HP. Leech effects then heal the
        /// player from the HP damage.
        /// </summary>
        public void DmgBoss(PlayerItem item)
        {
            var boss = StateManager.Instance.gameVariables.boss;
            var player = StateManager.Instance.gameVariables.player;
            var rawBonusMod = 1f;
            // Spending stamina equal to the item grade multiplies base damage by 1.5. For example,
            // value 10 at grade 2 with 5 stamina leaves 3 stamina and gives ceil(15) = 15.
            if(player.Stamina >= item.GradeID)
            {
                player.Stamina -= item.GradeID;
                rawBonusMod = 1.5f;
            }
            var rawDmg = Mathf.CeilToInt((float)item.Value * rawBonusMod);

            // Each Flamma boost and then the Boost buff add their percentage of the running total,
            // rounded up. Continuing the example, 15 with Flamma 20 becomes 18, and a Boost of 10
            // then makes it 20.
            foreach (var boost in FindBoost(WarriorBoosts.Flamma))
            {
                rawDmg += (int)Math.Ceiling(rawDmg * (boost.playerItem.Value / (decimal)100));
            }
            var boostBuff = player.GetBuff(PlayerBuffs.Boost);
            if (boostBuff != null)
            {
                rawDmg += (int)Math.Ceiling(rawDmg * ((decimal)boostBuff.value / (decimal)100));
            }
            var bonusDmg = 0;
            var playerAdjArmorDmg = 0;
            var stunDebuff = StateManager.Instance.gameVariables.boss.GetDebuff(BossDebuffs.Stun);
            var apDmg = GetModifierValue(item, rawDmg, EffectEnum.AP);
            var cruDmg = GetModifierValue(item, rawDmg, EffectEnum.Crush);
            if(stunDebuff != null)
            {
                // AP damage against a stunned boss is multiplied by 1.5 and rounded up.
                apDmg = Mathf.CeilToInt(apDmg * 1.5f);
            }

            var newRawDmg = cruDmg + rawDmg;

            // Armor absorbs up to its value from raw plus Crush damage. Only when armor is fully
            // broken does raw damage beyond it, with Crush left out, reach HP along with AP. For
            // example, armor 12 with raw 20 takes 12 from armor and sends 8 to HP. On an unarmored
            // boss, HP takes raw damage alone and AP and Crush are ignored.
            if(boss.Armor > 0)
            {
                playerAdjArmorDmg = newRawDmg > boss.Armor ? boss.Armor : newRawDmg;
                bonusDmg = apDmg;
                if(playerAdjArmorDmg == boss.Armor)
                {
                    var adjHPDmg = Mathf.RoundToInt(rawDmg - playerAdjArmorDmg);
                    bonusDmg += adjHPDmg > 0 ? adjHPDmg : 0;
                }
            }
            else
            {
                bonusDmg = rawDmg; 
            }

            var vamp = boss.GetDebuff(BossDebuffs.Leech);
            var leech = item.ItemClass.ItemClassEffects.Where(x => x.EffectID == (int)EffectEnum.Leech).FirstOrDefault();
            // The item's Leech roll fails on 100 − Pct of the 100 values; a Pct of 100 or more
            // always keeps it.
            if(leech != null && leech.Pct < 100 && Random.Range(1, 101) <= (100 - leech.Pct)){
                leech = null;
            }
            // Healing is the Leech debuff's percentage of HP damage plus the full HP damage if the
            // item's leech applies. For example, HP damage 20 with a debuff of 25 and an item
            // leech gives 5 + 20 = 25, and ceil(37.5) = 38 if the boss is bleeding.
            var leechDmg = (vamp != null ? Mathf.CeilToInt((bonusDmg * (vamp.value / 100f))) : 0) + (leech != null ? bonusDmg : 0);
            if(leechDmg > 0)
            {
                if(boss.GetDebuff(BossDebuffs.Bleed) != null)
                    leechDmg = Mathf.CeilToInt(leechDmg * 1.5f);
                StateManager.Instance.gameVariables.gameController.DamagePlayer(leechDmg * -1);
            }
            // Both calls are made even when an amount is zero.
            StateManager.Instance.gameVariables.gameController.DamageBoss(bonusDmg);
            StateManager.Instance.gameVariables.gameController.DamageBossArmor(playerAdjArmorDmg);
        }

        public void BuffTick(PlayerBuff buff)
        {
            var player = StateManager.Instance.player;
            var playerGame = StateManager.Instance.gameVariables.player;
            // One stamina is regained per buff per tick, up to the profile's stamina, so three
            // active buffs can restore up to 3 per CheckTimer.
            if (player.Stamina > playerGame.Stamina)
            {
               playerGame.Stamina++;
            }
            switch (buff.buffType)
            {
                case PlayerBuffs.HOT:
                    // HOT passes its value negated to DamagePlayer on every tick.
                    StateManager.Instance.gameVariables.gameController.DamagePlayer(buff.value * -1);
                    break;
            }
        }
    }
}
