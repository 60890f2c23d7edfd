/*
 * Stores a player's profile: stats, energy, timestamps, currencies, consumables, owned items,
 * decks, missions and help flags. Members tagged JsonIgnore (playerData and Authenticated) are
 * skipped by Newtonsoft.Json, so a Player read from JSON has them unset. Initializers give a new
 * Player level 1, 30 stamina, 50 card slots and 2 decks.
 */
using Assets.Utils;
using Memory.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Models
{
    [Serializable]
    public class Player
    {
        public string UniqueID;
        public string Password;
        public int MaxHP;
        public int Armor;
        public int MaxEnergy;
        public int Energy;
        /// <summary>
        /// DateTime.Now is captured in local time when the object is built; a matching value in
        /// loaded JSON replaces it.
        /// </summary>
        public DateTime LastEnergy = DateTime.Now;
        public int Stamina = 30;
        public int XP;
        public int XPNext;
        public int Level = 1;
        public int goldRewards { get; set; }
        public DateTime goldReceivedStart { get; set; } = DateTime.Now;
        public DateTime xpBoostTime = DateTime.Now;
        public DateTime rewardBoostTime = DateTime.Now;
        /// <summary>
        /// Starts one day in the past rather than now, so a new player's last rejection already
        /// lies a day back.
        /// </summary>
        public DateTime lastAdRejected = DateTime.Now.AddDays(-1);
        public DateTime lastBackup { get; set; } = DateTime.Now;
        public DateTime LastLogin = DateTime.Now;
        public int LoginDay;
        public int platRewards { get; set; }
        public DateTime platReceivedStart { get; set; } = DateTime.Now;
        public bool Locked;
        public int MaxLevelCleared { get; set; }
        public int ActiveDeck;
        public string SaveCode = string.Empty;
        public bool NoAds;
        /// <summary>
        /// Dictionaries and lists start empty, not null, so entries can be added to a new Player
        /// without checks.
        /// </summary>
        public Dictionary<ItemType, int> Currency = new Dictionary<ItemType, int>();
        public Dictionary<int, int> Consumables = new Dictionary<int, int>();
        public List<PlayerItem> GameItems = new List<PlayerItem>();
        public List<Deck> Decks = new List<Deck>();
        public int MaxCards = 50;
        public int MaxDecks = 2;
        public Dictionary<DropItemEnum, int> Items = new Dictionary<DropItemEnum, int>();
        public List<PlayerMission> Missions = new List<PlayerMission>();

        [JsonIgnore]
        public PlayerData playerData { get; set; }

        public bool LegPickPurchased;
		
		public bool LegPickReceived;

        public bool StartHelp { get; set; }
        public bool PlayHelp { get; set; }
        public bool CardsHelp { get; set; }
        public bool DecksHelp { get; set; }

        [JsonIgnore]
        public bool Authenticated { get; set; }

        /// <summary>
        /// Filters GameItems by the item type reached through each item's class and subtype; each
        /// item's class is looked up by ID on first use.
        /// </summary>
        public List<PlayerItem> GetByType(ItemTypeEnum typ)
        {
            return GameItems.Where(x => x.ItemClass.SubType().ItemTypeID == (int)typ).ToList();
        }
    }
}
