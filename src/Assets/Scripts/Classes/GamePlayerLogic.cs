/*
 * Builds the in-game player from the stored profile and keeps that player's timed buffs. Item
 * events and effects are forwarded to the class logic, which is WarriorLogic unless replaced. Each
 * change to the buff list, and each timer tick, ends with SetBuffs, which pushes the buff types to
 * the game controller for display.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Assets.Utils;
using Memory.Models;
using Assets.Data;
using Assets.Models;
using Assets.Scripts.Models;
using Assets.Scripts.Models.GameModels;

namespace Assets.Scripts.Classes
{
    public class GamePlayerLogic : GamePlayerModel
    {
        public IClass Class { get; set; } = new WarriorLogic();
        public List<PlayerBuff> buffs { get; set; } = new List<PlayerBuff>();

        public static void SetGamePlayer()
        {
            var player = StateManager.Instance.player;
            // The game player starts at full health (HP set to MaxHP), not at any stored HP.
            StateManager.Instance.gameVariables.player = new GamePlayerLogic
            {
                Armor = player.Armor,
                HP = player.MaxHP,
                MaxHP = player.MaxHP,
                Stamina = player.Stamina
            };
            DeckManager.Instance.SetGameDeck(player.Decks[player.ActiveDeck]);

        }

        public void ItemPlayed(CardModel card)
        {
            Class.ItemPlayed(card);
        }

        /// <summary>
        /// Returns true only for the Boost subtype, the same test the warrior uses to hold a staged
        /// card as a boost.
        /// </summary>
        public bool ItemStaged(CardModel card)
        {
            Class.ItemStaged(card);
            return card.playerItem.ItemClass.ItemSubTypeID.Value == (int)ItemSubTypeEnum.Boost;
        }

        public PlayerBuff GetBuff(PlayerBuffs buffType)
        {
            // AddBuff merges buffs of the same type, so this normally finds the single buff of
            // that type, or null.
            return buffs.Where(x => x.buffType == buffType).FirstOrDefault();
        }

        private void CheckBuffTime(PlayerBuff buff)
        {
            buff.time--;
        }

        public void ClearBuffs()
        {
            buffs.Clear();
            SetBuffs();
        }

        public int BuffTime(PlayerBuffs buffType)
        {
            var buff = GetBuff(buffType);
            return buff != null ? buff.time : 0;
        }

        public int BuffValue(PlayerBuffs buffType)
        {
            var buff = GetBuff(buffType);
            return buff != null ? buff.value : 0;
        }

        public void AddBuff(PlayerBuff buff)
        {
            // A repeat buff of the same type extends the existing one by 60% of the new time and
            // value, each rounded up. For example, an existing buff of time 10 and value 20 plus a
            // new one of time 5 and value 10 gives time 10 + ceil(3) = 13 and value 20 + ceil(6) =
            // 26. The new buff's id is dropped.
            var existingBuff = GetBuff(buff.buffType);
            if (existingBuff != null)
            {
                existingBuff.time += Mathf.CeilToInt(buff.time * 0.6f);
                existingBuff.value += Mathf.CeilToInt(buff.value * 0.6f);
            }
            else
            {
                buffs.Add(buff);
            }
            SetBuffs();
        }

        public void ApplyEffect(EffectEnum effect, decimal value)
        {
            Class.ApplyEffect(effect, value);
        }

        public void CheckTimer()
        {
            // The class tick runs before the decrement, so a buff with time 1 still ticks once
            // before it is removed.
            foreach (var buff in buffs)
            {
                Class.BuffTick(buff);
                CheckBuffTime(buff);
            }
            // Expired buffs are filtered into a new list after the loop, since removing items
            // inside the foreach would break the enumeration.
            buffs = buffs.Where(x => x.time > 0).ToList();
            SetBuffs();
        }

        public void SetBuffs()
        {
            // Only buff types are sent, ordered by remaining time with the shortest first.
            StateManager.Instance.gameVariables.gameController.SetBuffs(buffs.OrderBy(x => x.time).Select(x => x.buffType).ToList());
        }
    }
}
