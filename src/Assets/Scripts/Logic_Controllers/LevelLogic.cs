/*
 * Sets up level play. InitializeLevel starts fresh GameVariables for a level range at level 1.
 * SetLevel then builds the current level's boss from that range and sizes the board, so it needs
 * InitializeLevel first.
 */
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Logic_Controllers
{
    public class LevelLogic
    {
        public static void InitializeLevel(int levelRangeId)
        {
            // Replacing the object drops anything stored on the old one, including what
            // SetGameDeck writes, so SetGameDeck must run after this.
            StateManager.Instance.gameVariables = new GameVariables();
            StateManager.Instance.gameVariables.LevelRange = LevelRangeDataManager.GetById(levelRangeId);
            StateManager.Instance.gameVariables.Level = 1;
            
        }

        public static void SetLevel()//To next after finishing previous
        {
            var levelNum = StateManager.Instance.gameVariables.Level;
            var range = StateManager.Instance.gameVariables.LevelRange;
            // Each stat is the start value plus levelNum increments, so level 1 already includes
            // one: StartHP 100 with HPIncr 20 gives 120.
            var boss = new BossLogic()
            {
                Armor = (int)Math.Floor(((decimal)range.StartArmor + levelNum * range.ArmorIncr)),
                HP = range.StartHP + (levelNum * range.HPIncr),
                MaxHP = range.StartHP + (levelNum * range.HPIncr),
                Damage = range.StartDmg + (int)Math.Floor((levelNum * range.DmgIncr)),
                Speed = (int)Math.Floor((range.StartSpeed - (levelNum * range.TimeIncr))),

            };
            boss.NextAttack = boss.Speed;
            // Only the range's last level gets the special, first due at specialTime.
            if (levelNum == range.Levels)
            {
                boss.special = (BossSpecialEnum)range.BossSpecialID;
                boss.specialTime = range.SpecialTime;
                boss.specialValue = range.SpecialValue;
                boss.NextUltimate = boss.specialTime;
            }



            boss.Initialize();
            StateManager.Instance.gameVariables.boss = boss;

            StateManager.Instance.gameVariables.boardController.across = range.Across;
            StateManager.Instance.gameVariables.boardController.down = range.Down;

        }





    }
}
