/*
 * Holds the current player in memory and creates, loads, levels and saves it. It also tracks
 * mission progress against the mission table held by StateManager's data manager. GetPlayer loads
 * lazily using the id kept in PlayerPrefs, falls back to NewPlayer only when no id is stored, and
 * returns the cached object on later calls. Most other methods read or change that cached player,
 * so GetPlayer, NewPlayer or SetPlayer must run first. SaveData serializes the whole player to
 * JSON and passes it through Crypto.EncryptStringAES with the player's UniqueID.
 */
using Assets.Scripts.Models;
using Assets.Scripts.Utils;
using Memory.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;

namespace Assets.Scripts.Data
{
    public class PlayerDataManager : BaseDataManager<Player>
    {
        /// <summary>
        /// Null until GetPlayer, NewPlayer or SetPlayer assigns it; the methods that use it do not
        /// check for null.
        /// </summary>
        private Player player = null;
        private readonly HttpClient httpClient = new HttpClient();

        public void NewPlayer()
        {
            // Picks the level range that covers level 1 (starts at or below 1 and ends above it)
            // to seed HP, XP and energy. If no range matches, rangeInfo is null and the next lines
            // throw.
            var rangeInfo = Assets.Utils.StateManager.Instance.dataManager.PlayerLevelRangeData.Data.Where(x => x.EndLevel > 1 && x.StartLevel <= 1).FirstOrDefault();
            player = new Player();
            player.UniqueID = Guid.NewGuid().ToString();
            player.Level = 1;
            player.MaxHP = rangeInfo.StartHP;
            player.XPNext = rangeInfo.StartXP;
            player.MaxEnergy = rangeInfo.StartEnergy;
            player.Energy = player.MaxEnergy;
            player.Armor = 10;


            // The starter deck's items are also added to GameItems, so they count as owned items.
            Deck starterDeck = Assets.Data.DeckManager.Instance.GetStarterDeck();
            player.GameItems.AddRange(starterDeck.items);

            player.Items.Add(DropItemEnum.Coins, 0);
            
            player.Items.Add(DropItemEnum.Platinum, 0);
            player.Decks.Add(starterDeck);
            player.ActiveDeck = 0;
            // Three empty decks follow the starter deck, giving four slots with the starter at
            // index 0.
            for (int i = 1; i < 4; i++)
                player.Decks.Add(new Deck());


            // The id is stored so a later GetPlayer can pass it to GetSingleObject.
            PlayerPrefs.SetString("uniqueid", player.UniqueID);
            PlayerPrefs.Save();

            CheckMissions();
        }
        public Player GetPlayer()
        {
            if (player == null)
            {
                var uniqueID = PlayerPrefs.GetString("uniqueid");
                player = GetSingleObject("playerData", Application.persistentDataPath, uniqueID);
                // A null UniqueID marks a failed load. With no stored id this is a first run and a
                // new player is made; a stored id means a player was made before, so the failure
                // is raised as an exception.
                if (player.UniqueID == null)
                {
                    if(string.IsNullOrEmpty(uniqueID))
                        NewPlayer();
                    else
                        throw new Exception("Unable to load user data");
                }
                else
                {
                    // Each deck entry is replaced by the GameItems entry with the same UniqueID,
                    // so decks and the owned list refer to one object per item after loading.
                    // Entries with no match stay as loaded.
                    for(int i = 0; i < player.Decks.Count; i ++)
                    {
                        var deck = player.Decks[i];
                        for(int j = 0; j < deck.items.Count; j++)
                        {
                            var first = player.GameItems.Where(x => x.UniqueID == deck.items[j].UniqueID).FirstOrDefault();
                            if (first != null)
                                deck.items[j] = first;
                        }
                    }
                }
            }
            return player;
        }

        /// <summary>
        /// Keeps StateManager.player pointing at the same object as the cached player, then records
        /// its id and saves at once.
        /// </summary>
        public void SetPlayer(Player model)
        {
            player = model;
            Assets.Utils.StateManager.Instance.player = player;
            
            PlayerPrefs.SetString("uniqueid", player.UniqueID);
            SaveData();
        }

        public bool SaveData()
        {
            var filePath = Path.Combine(Application.persistentDataPath, "playerDataData.json");
            var dataAsJson = Crypto.EncryptStringAES(JsonConvert.SerializeObject(player), player.UniqueID);
            File.WriteAllText(filePath, dataAsJson);
            return true;
        }

        public bool GainXP(int XP)
        {
            // Level 100 is the cap: no XP is added there.
            if (player.Level >= 100) return false;
            player.XP += XP;
            // At most one level is gained per call, and the XP left over stays in XP. Example: at
            // level 1 with XP 900 and XPNext 1000, gaining 1500 leaves XP 1400 at level 2 with
            // XPNext 2000.
            if (player.XP >= player.XPNext)
            {
                player.XP -= player.XPNext;
                LevelUp();
                return true;
            }
            return false;
        }
        public int GoldReward()
        {
            // Computes 500 times the level rounded up to tens, raises it 10% per goldRewards, and
            // doubles it while a reward boost is active. Example: level 25 and goldRewards 5 give
            // 500 * 3 * 1.5 = 2250, or 4500 boosted.
            return Mathf.CeilToInt(500 * Mathf.CeilToInt(player.Level / 10f) * (1 + (player.goldRewards / 10f))) * (player.rewardBoostTime > DateTime.Now ? 2 : 1);
        }
        public int PlatReward()
        {
            return 10 * (player.rewardBoostTime > DateTime.Now ? 2 : 1);
        }

        public void LevelUp()
        {
            var rangeInfo = Assets.Utils.StateManager.Instance.dataManager.PlayerLevelRangeData.Data.Where(x => x.EndLevel > player.Level && x.StartLevel <= player.Level + 1).FirstOrDefault();
            player.MaxHP += 10;
            player.Armor += 2;
            player.MaxEnergy++;
            player.Level++;
            player.Stamina++;
            // Each level adds fixed amounts: 10 HP, 2 armor, 1 energy and 1 stamina. XPNext
            // becomes 1000 plus 500 per level, so at level 3 the next level needs 2500.
            player.XPNext = 1000 + (player.Level * 500);
        }
        public void CheckMissions()
        {
            // Adds a fresh, uncompleted PlayerMission for every table mission the player lacks;
            // existing progress is untouched.
            var playerMissionIds = player.Missions.Select(x => x.MissionID).ToList();
            var missingMissions = Assets.Utils.StateManager.Instance.dataManager.MissionData.Data.Where(x => !playerMissionIds.Contains(x.MissionID)).ToList();
            player.Missions.AddRange(missingMissions.Select(x => new PlayerMission() { startDate = DateTime.Now, Completed = false, CompleteQty = 0, MissionID = x.MissionID, Received = false }));
        }

        public void UpdateDaily(MissionTypeEnum missionType, int missqty, int qty = 1)
        {
            // Selects missions of the given type whose Qty equals missqty, plus any daily-reset
            // mission of that type whatever its Qty.
            var missions = Assets.Utils.StateManager.Instance.dataManager.MissionData.Data.Where(x => x.MissionTypeID == (int)missionType && (x.Qty == missqty || x.ResetTime == 1)).ToList();
            foreach (var mission in missions)
            {
                var pM = player.Missions.Where(x => x.MissionID == mission.MissionID).FirstOrDefault();
                if (pM == null)
                {
                    pM = new PlayerMission() { startDate = DateTime.Now, Completed = false, CompleteQty = 0, MissionID = mission.MissionID, Received = false };

                    player.Missions.Add(pM);
                }
                // Reaching an already completed mission ends the whole call, so later matches and
                // the all-dailies check below are skipped.
                if (pM.Completed)
                    return;
                pM.CompleteQty += qty;

                // Clear_Level missions complete on their first call. Other types add qty and are
                // capped at mission.Qty once they reach it.
                if (missionType == MissionTypeEnum.Clear_Level)
                {
                    pM.Completed = true;
                    pM.CompleteQty = 1;
                }
                else if (pM.CompleteQty >= mission.Qty)
                {
                    pM.CompleteQty = mission.Qty;
                    pM.Completed = true;
                }
            }
            // When no uncompleted mission with an id below 4 remains, the all-dailies mission is
            // credited; missqty 0 still matches it if it resets daily.
            if(!player.Missions.Where(x => !x.Completed && x.MissionID < 4).Any())
            {
                UpdateDaily(MissionTypeEnum.Complete_All_Dailies_Daily, 0, 1);
            }
            
        }
        /// <summary>
        /// Resets daily missions whose start date differs from today and adds any that are
        /// missing.
        /// </summary>
        public void ResetDailies()
        {
            // Missions with ResetTime 1 are the dailies.
            var data = Assets.Utils.StateManager.Instance.dataManager.MissionData.Data.Where(x => x.ResetTime == 1).ToList();
            var missId = data.Select(x => x.MissionID).ToList();
            // A daily is reset when its startDate is on any calendar day other than today, earlier
            // or later.
            player.Missions.Where(x => DateTime.Now.Date != x.startDate.Date && missId.Contains(x.MissionID)).ToList().ForEach(x =>
            {
                x.Completed = false;
                x.CompleteQty = 0;
                x.Received = false;
                x.startDate = DateTime.Now;
            });
            var playerMissionIds = player.Missions.Select(x => x.MissionID).ToList();
            var missInfo = data.Where(x => !playerMissionIds.Contains(x.MissionID)).ToList();
            player.Missions.AddRange(missInfo.Select(x => new PlayerMission() { startDate = DateTime.Now, Completed = false, CompleteQty = 0, MissionID = x.MissionID, Received = false }));
            // These counters are read and written through StateManager.player, which SetPlayer
            // sets to the same object as the cached player.
            if (DateTime.Now.Date > Assets.Utils.StateManager.Instance.player.goldReceivedStart)
                Assets.Utils.StateManager.Instance.player.goldRewards = 0;
            if (DateTime.Now.Date > Assets.Utils.StateManager.Instance.player.platReceivedStart)
                Assets.Utils.StateManager.Instance.player.platRewards = 0;
            Assets.Utils.StateManager.Instance.dataManager.PlayerData.SaveData();
        }
    }
}
