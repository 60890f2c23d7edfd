/*
 * Turns a GameEffect into a change of game state. ApplyEffect switches on the effect kind and does
 * one of four things: it sends an amount to the game controller, adds a timed player buff or boss
 * debuff, calls the board controller, or hands the effect to the player's class logic. Poison
 * ignores the effect's own numbers. Instead it spends one charge of each poison consumable the
 * player holds, rebuilds an effect from that item and feeds it back through ApplyEffect. All state
 * is reached through the StateManager singleton, so gameVariables and its controllers must be set
 * before any call.
 */
using System;
using System.Linq;
using Assets.Scripts.Models;
using static Assets.Utils.Extensions;
using Assets.Utils;
using Memory.Models;
using Assets.Scripts.Models.GameModels;

namespace Assets.Scripts.Classes
{
    public class EffectLogic
    {

        public static void ApplyEffect(GameEffect effect)
        {
            switch (effect.effect)
            {
                // Effect kinds without a case here, such as AP and Crush, do nothing; WarriorLogic
                // folds those into its damage calculation instead.
                default:
                    break;
                case EffectEnum.Armor:
                    // Armor rounds the value to the nearest whole number before the int cast; the
                    // other cases cast directly, which truncates toward zero.
                    StateManager.Instance.gameVariables.gameController.DamagePlayerArmor((int)(Math.Round(effect.value)) * -1);
                    break;
                case EffectEnum.Bleed:
                    StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Bleed, (int)effect.value, (int)effect.cooldown));
                    break;
                case EffectEnum.Heal:
                    // Heal and Leech pass the value negated, so a positive value reaches
                    // DamagePlayer as a negative amount.
                    StateManager.Instance.gameVariables.gameController.DamagePlayer((int)effect.value * -1);
                    break;
                case EffectEnum.HOT:
                    StateManager.Instance.gameVariables.gameController.AddBuff(new PlayerBuff(PlayerBuffs.HOT, effect.value, effect.cooldown));
                    break;
                case EffectEnum.Leech :
                    StateManager.Instance.gameVariables.gameController.DamagePlayer((int)effect.value * -1);
                    break;
                case EffectEnum.Match :
                    StateManager.Instance.gameVariables.boardController.Match((int)effect.value);
                    break;
                case EffectEnum.Peek :
                    // Peek uses the effect's cooldown as its argument, not its value.
                    StateManager.Instance.gameVariables.boardController.Peek((float)effect.cooldown);
                    break;
                case EffectEnum.Vigor :
                    StateManager.Instance.gameVariables.gameController.DamagePlayerStamina((int)effect.value * -1);
                    break;
                case EffectEnum.Slow:
                    StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Slow, (int)effect.value, (int)effect.cooldown));
                    break;
                case EffectEnum.Corrosion:
                    StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Acid, (int)effect.value, (int)effect.cooldown));
                    break;
                case EffectEnum.Cripple:
                    StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Cripple, (int)effect.value, (int)effect.cooldown));
                    break;
                case EffectEnum.Poison:
                    ApplyPoisons();
                    break;
                case EffectEnum.Wound:
                    // Wound goes to the player's class logic; for the warrior it deals damage
                    // scaled from the boss's current Bleed debuff.
                    StateManager.Instance.gameVariables.player.ApplyEffect(EffectEnum.Wound, effect.value);
                    break;
                case EffectEnum.Stun:
                    // Stun carries no value; only its cooldown, used as the duration, matters.
                    StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Stun, 0, (int)effect.cooldown));
                    break;
                case EffectEnum.Boost:
                    StateManager.Instance.gameVariables.gameController.AddBuff(new PlayerBuff(PlayerBuffs.Boost, effect.value, effect.cooldown));
                    break;
            }
        }

        private static void ApplyPoisons()
        {
            // The keys are copied first because each matching count is written back inside the
            // loop.
            foreach(var key in StateManager.Instance.gameVariables.consumables.Keys.ToList())
            {
                // Only stacks that still have a charge and are one of the four poison subtypes are
                // used, one charge each per call.
                if(StateManager.Instance.gameVariables.consumables[key] > 0 && IsPoison(key))
                {
                    StateManager.Instance.gameVariables.consumables[key] -= 1;
                    // The effect kind comes from the item subtype's EffectID, and the strength and
                    // duration from the item itself.
                    var effect = new GameEffect((EffectEnum)key.ItemClass.SubType().EffectID.Value, key.Value, key.Cooldown);
                    if(effect.effect != EffectEnum.Leech)
                    {
                        ApplyEffect(effect);
                    }
                    else
                    {
                        // A leeching poison becomes a Leech boss debuff rather than the direct
                        // heal of the Leech case; WarriorLogic.DmgBoss reads that debuff's value
                        // as a percentage of damage returned to the player.
                        StateManager.Instance.gameVariables.gameController.AddDebuff(new BossDebuff(BossDebuffs.Leech, (int)effect.value, (int)effect.cooldown));
                    }
                    // The consumables display is refreshed after each poison used, not once at the
                    // end.
                    StateManager.Instance.gameVariables.gameController.UpdateConsumables();
                }
                
            }
        }

        private static bool IsPoison(PlayerItem item)
        {
            var subTypeId = (ItemSubTypeEnum)item.ItemClass.ItemSubTypeID;
            return subTypeId == ItemSubTypeEnum.Acidic_Poison || subTypeId == ItemSubTypeEnum.Crippling_Poison ||
                subTypeId == ItemSubTypeEnum.Leeching_Poison || subTypeId == ItemSubTypeEnum.Wounding_Poison;
        }
    }
}
