/*
 * Declares shared constants, interfaces and enums used across the game. These include boost,
 * dialog-result, sound and music ids in the global namespace, a filter key and a fixed resolution,
 * and enums for items, cards, bosses, buffs, missions, drops, rarity, summons and effects. Most
 * enums use explicit integer values, and mission code compares MissionTypeEnum with stored ints,
 * so values must keep their numbers. IItemController and IClass are contracts for item controllers
 * and character classes.
 */
using Assets.Scripts.Data;
using Assets.Scripts.Utils;
using Memory.Models;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using Assets.Scripts.Models;
using Assets.Scripts.Classes;

#region Dependencies
public enum BoostTypeEnum : int
{
    XP = 1,
    Rewards = 2
}
public enum MessageBoxResult
{
    None,
    OK,
    Cancel
}
public interface IItemController
{
    /// <summary>
    /// The property has a setter only and is typed as object, so any item model can be passed and
    /// the implementer must handle its actual type.
    /// </summary>
    object Item { set; }
}
/// <summary>
/// Values start at 1, so default(SoundsEnum) is 0 and names no sound.
/// </summary>
public enum SoundsEnum : int
{
    BossArmorBreak = 1,
    BossArmorHit = 2,
    BossHit = 3,
    CashRegister = 4,
    Explosion = 5,
    Heal = 6,
    Heartbeat = 7,
    PlayerArmorBreak = 8,
    PlayerArmorHit = 9,
    PlayerHit = 10,
    PowerUp = 11,
    Rez = 12
}
/// <summary>
/// Numbers are not grouped by kind: GameMode3, GameMode4 and Menu3 follow Boss at 8 to 10.
/// </summary>
public enum SoundLoops : int
{
    GameMode1 = 1,
    GameMode2 = 2,
    Menu1 = 3,
    Menu2 = 4,
    Title = 5,
    Heartbeat = 6,
    Boss = 7,
    GameMode3 = 8,
    GameMode4 = 9,
    Menu3 = 10,
    Victory = 11,
    Defeat = 12
}
#endregion

namespace Assets.Scripts.Utils
{
    public static class FilterKeys
    {
        public const string CardID = "CardID";
    }
    public static class Constants
    {
        /// <summary>
        /// 1800 by 900 is a 2:1 aspect ratio.
        /// </summary>
        public const int RESOLUTION_WIDTH = 1800;
        public const int RESOLUTION_HEIGHT = 900;
    }
}

namespace Assets.Scripts.Classes
{
    #region Enums
    /// <summary>
    /// Each value equals the ItemClassEnum value of the same name (Thor 45, Spartacus 46,
    /// Tlahuicole 50, Flamma 51), so a cast either way keeps the name.
    /// </summary>
    public enum WarriorBoosts
    {
        Flamma = 51,
        Tlahuicole = 50,
        Thor = 45,
        Spartacus = 46
    }
    #endregion

}

namespace Assets.Scripts.Models
{
    public enum TalismanType
    {
        Match = 1,
        HOT = 2,
        Armor = 3,
        Boost = 4
    }
    /// <summary>
    /// Shares values 1 to 4, in the same order, with Memory.Models.BossSpecialEnum, so an int cast
    /// converts between them.
    /// </summary>
    public enum BossSpecial
    {
        ArmorRegen = 1,
        HPRegen = 2,
        Ultimate = 3,
        Scramble = 4
    }
    /// <summary>
    /// None is 0, so an unset field of this type reads as no debuff; PlayerBuffs below follows the
    /// same rule.
    /// </summary>
    public enum BossDebuffs
    {
        None = 0,
        Bleed = 1,
        Leech = 2,
        Slow = 3,
        Stun = 4,
        Cripple = 5,
        Acid = 6
    }
    public enum PlayerBuffs
    {
        None = 0,
        HOT = 1,
        Boost = 2,
        Stun = 3,
        AP = 4,
        Bleed = 5
    }
    public enum CardType
    {
        Damage = 1,
        Heal = 2,
        Shield = 3,
        Spell = 4
    }
    /// <summary>
    /// Values skip 2, so casting 2 gives a value with no name.
    /// </summary>
    public enum Modifier
    {
        None = 0,
        AP = 1,
        CR = 3,
        BL = 4,
        BO = 5,
    }
    /// <summary>
    /// Values 1 to 8 match the first eight names and values of EffectEnum, so those cast directly;
    /// EffectEnum adds more from 9 upward.
    /// </summary>
    public enum EffectType
    {
        Heal = 1,
        HOT = 2,
        Slow = 3,
        Stun = 4,
        Revive = 5,
        Peek = 6,
        Match = 7,
        Boost = 8
    }
    public enum ItemType
    {
        Potion = 1,
        Slow = 2,
        Stun = 3,
        Revive = 4,
        Peek = 5
    }
    public enum StatusType
    {
        BossDefense =1,
        BossHP =2,
        PlayerDefense =3,
        PlayerHP =4,
        BossAttack =5,
        Debuff = 6,
        BossUltimate = 7,
        Buff = 8,
        Stamina = 9,
    }
    /// <summary>
    /// Every member must be implemented, so a class with nothing to do for an event still needs an
    /// empty method.
    /// </summary>
    public interface IClass
    {
        void ItemPlayed(Assets.Models.CardModel card);
        void DmgBoss(Assets.Scripts.Models.PlayerItem item);
        void BuffTick(Assets.Scripts.Classes.PlayerBuff buff);
        void ItemStaged(Assets.Models.CardModel card);
        void ApplyEffect(EffectEnum effect, decimal value);
    }
}

namespace Memory.Models
{
    public enum CurrencyTypeEnum
    {
        Coins = 1,
        Gems = 2
    }
    public enum BossSpecialEnum
    {
        Armor_Regen = 1,
        HP_Regen = 2,
        Ultimate = 3,
        Scramble = 4
    }
    #region enums
    /// <summary>
    /// Ids have gaps (1, 2, 8 and 11 among others are unnamed). Casting an id in a gap yields an
    /// unnamed value, which Enum.IsDefined can detect.
    /// </summary>
    public enum ItemClassEnum
    {
        /// <summary>
        /// No item class has this id.
        /// </summary>
        EquipmentSlot = 0,
        Short_Sword = 3,
        Hammer = 4,
        Fork = 5,
        Long_Sword = 6,
        Broad_Sword = 7,
        Bastard_Sword = 9,
        Mjolnir = 10,
        Balmung = 12,
        Mace = 14,
        Flail = 15,
        Warhammer = 17,
        Gungnir = 18,
        Javelin = 22,
        Trident = 23,
        Halberd = 24,
        Minor_Potion = 25,
        Potion = 26,
        Major_Potion = 27,
        Bandaid = 28,
        Bandage = 29,
        Triage = 30,
        Minor_Slow = 31,
        Slow = 32,
        Major_Slow = 33,
        Revive = 34,
        Quick_Peek = 35,
        Peek = 36,
        Long_Peek = 37,
        Match_One = 38,
        Match_Two = 40,
        Match_Three = 41,
        Thor = 45,
        Spartacus = 46,
        Minor_Stun = 47,
        Stun = 49,
        Tlahuicole = 50,
        Flamma = 51,
        Minor_Armor = 52,
        Armor = 53,
        Minor_Heal = 54,
        Major_Heal = 55,
        Crumbs = 56,
        Snack = 57,
        Dinner = 58,
        Breakfast = 59,
        Feast = 60,
        Sweater = 61,
        Leather_Armor = 62,
        Chainmail = 64,
        Platemail = 65,
        Kavacha = 66,
        Hatchet = 69,
        Tomahawk = 70,
        Bardiche = 71,
        Battle_Axe = 72,
        Letter_Opener = 73,
        Pocket_Knife = 74,
        Butterfly_Knife = 75,
        Bowie_Knife = 77,
        Parashu = 78,
        Carnwennan = 79,
        Arming_Sword = 80,
        Mallet = 81,
        Stone_Spear = 82,
        Gladius = 83,
        Sabre = 84,
        Katana = 85,
        Spiked_Club = 86,
        Morning_Star = 87,
        War_Pick = 88,
        Dory = 89,
        Military_Fork = 90,
        Pike = 91,
        Morsel = 92,
        Tea = 93,
        Appetizers = 94,
        Meal = 95,
        Turtle_Neck = 96,
        Brigandine = 97,
        Scale_Armor = 98,
        Tosei_gosoku = 99,
        Hand_Axe = 100,
        Stone_Axe = 101,
        Broadaxe = 102,
        Bearded_Axe = 103,
        Pen_Knife = 104,
        Push_Dagger = 105,
        Kris = 106,
        Tanto = 107,
        Minor_Leeching_Poison = 108,
        Major_Leeching_Poison = 109,
        Minor_Crippling_Poison = 110,
        Major_Crippling_Poison = 111,
        Minor_Wounding_Poison = 112,
        Major_Wounding_Poison = 113,
        Minor_Acidic_Poison = 114,
        Major_Acidic_Poison = 115
    }
    /// <summary>
    /// The four poison subtypes, 16 to 19, each have a minor and a major item class in
    /// ItemClassEnum, 108 to 115.
    /// </summary>
    public enum ItemSubTypeEnum
    {
        Sword = 1,
        Mace = 2,
        Spear = 3,
        Food = 4,
        Armor = 5,
        Potion = 6,
        Bandage = 7,
        Peek = 8,
        Slow = 9,
        Revive = 10,
        Match = 11,
        Boost = 12,
        Talisman = 13,
        Axe = 14,
        Dagger = 15,
        Leeching_Poison = 16,
        Crippling_Poison = 17,
        Wounding_Poison = 18,
        Acidic_Poison = 19
    }
    public enum ItemTypeEnum
    {
        Card = 1,
        Talisman = 2,
        Consumable = 3
    }

    /// <summary>
    /// UpdateDaily compares these with the mission data's MissionTypeID as int. It credits
    /// Complete_All_Dailies_Daily itself once the missions with ids below 4 are all completed.
    /// </summary>
    public enum MissionTypeEnum
    {
        Complete_Battle_Daily = 1,
        Win_Battle_Daily = 2,
        Clear_Level = 3,
        Enhance_Card_Daily = 4,
        Complete_All_Dailies_Daily = 5,
    }
    /// <summary>
    /// Ids skip 3, 13 and 15. NewPlayer seeds Coins and Platinum at 0 in the player's item
    /// dictionary.
    /// </summary>
    public enum DropItemEnum
    {
        Coins =1,
        White_Orb =2,
        Blue_Orb=4,
        Purple_Orb =5,
        Golden_Orb =6,
        Green_Orb =7,
        Platinum = 8,
        Rare_Summon = 9,
        Common_Talisman = 10,
        Rare_Talisman=11,
        Legendary_Summon = 12,
        Common_Summon = 14,
        Epic_Summon = 16,
        Expand_Deck = 17
    }
    /// <summary>
    /// Ordered from Common 1 to Legendary 5, so a numeric comparison ranks rarity.
    /// </summary>
    public enum RarityEnum
    {
        Common = 1,
        Uncommon = 2,
        Rare = 3,
        Epic = 4,
        Legendary = 5
    }

    /// <summary>
    /// Uses the same summon and talisman names as DropItemEnum but numbers them 1 to 6
    /// (Common_Summon is 14 there), so converting needs a name match, not an int cast.
    /// </summary>
    public enum SummonItemEnum
    {
        Common_Summon = 1,
        Rare_Summon = 2,
        Epic_Summon = 3,
        Common_Talisman = 4,
        Rare_Talisman = 5,
        Legendary_Summon = 6
    }
    /// <summary>
    /// Values skip 12 and 15, so those ints have no name.
    /// </summary>
    public enum EffectEnum
    {
        Heal = 1,
        HOT = 2,
        Slow = 3,
        Stun = 4,
        Revive = 5,
        Peek = 6,
        Match = 7,
        Boost = 8,
        Bleed = 9,
        AP = 10,
        Crush = 11,
        Armor = 13,
        Leech = 14,
        Poison = 16,
        Corrosion = 17,
        Wound = 18,
        Vigor = 19,
        Cripple = 20,
    }
    #endregion
}
