/*
 * Builds a fixed catalogue of item class rows entirely from literal values. GetData creates a new
 * list on each call, appends 97 ItemClassModel entries in a set order, and returns it. It takes no
 * input and does no filtering or outside lookup. The class keeps no state, so every call yields a
 * separate list, and a caller that edits or sorts its copy does not change later results. Because
 * GetData is protected, the rows reach other code only through a type derived from ItemClassData.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Memory.Models;

namespace Memory.Data
{
    /// <summary>
    /// Has no fields and one protected member, so code outside its derived types cannot read these
    /// rows.
    /// </summary>
    public class ItemClassData
    {
        /// <summary>
        /// Rows come back in insertion order, which is ascending by the first constructor argument
        /// but with gaps (8, 11, 39 and others are absent). That value therefore cannot serve as a
        /// list index: the row with first value 9 (Bastard Sword) sits at index 5.
        /// </summary>
        protected List<ItemClassModel> GetData()
        {
            // A local list rather than a cached field, so each call allocates and refills all rows
            // from scratch.
            List<ItemClassModel> model = new List<ItemClassModel>();
            // Nine-argument form. The first value is unique across the list, and the second runs
            // from 1 to 5. The third is shared by the rows of one category string (1 goes with
            // "swords" here). In every row the fifth decimal never exceeds the sixth, and the
            // seventh and eighth are either both null or both set. Here: 3, 1, 1, "swords", 1 to
            // 3, then 15 and 15.
            model.Add(new ItemClassModel(3, 1, 1, "swords", 1.00m, 3.00m, 15.00m, 15.00m, "Short Sword"));
            model.Add(new ItemClassModel(4, 1, 2, "hammers", 1.00m, 3.00m, 2.00m, 3.00m, "Hammer"));
            model.Add(new ItemClassModel(5, 1, 3, "spears", 1.00m, 4.00m, null, null, "Fork"));
            model.Add(new ItemClassModel(6, 2, 1, "swords", 4.00m, 6.00m, 15.00m, 15.00m, "Long Sword"));
            model.Add(new ItemClassModel(7, 3, 1, "swords", 7.00m, 9.00m, 15.00m, 15.00m, "Broad Sword"));
            model.Add(new ItemClassModel(9, 4, 1, "swords", 10.00m, 12.00m, 20.00m, 20.00m, "Bastard Sword"));
            // Twelve-argument form: two nulls, then an integer. Across the "legendaries" rows that
            // integer covers 0 to 7 with no repeats. A legendary reuses the third value of a
            // neighbouring category, here 2 as with "hammers".
            model.Add(new ItemClassModel(10, 5, 2, "legendaries", 12.00m, 16.00m, 5.00m, 7.00m, "Mjolnir", null, null, 1));
            model.Add(new ItemClassModel(12, 5, 1, "legendaries", 12.00m, 16.00m, 20.00m, 20.00m, "Balmung", null, null, 3));
            model.Add(new ItemClassModel(14, 2, 2, "hammers", 4.00m, 6.00m, 2.00m, 3.00m, "Mace"));
            model.Add(new ItemClassModel(15, 3, 2, "hammers", 7.00m, 9.00m, 3.00m, 4.00m, "Flail"));
            model.Add(new ItemClassModel(17, 4, 2, "hammers", 10.00m, 12.00m, 4.00m, 5.00m, "Warhammer"));
            // Second value 5 appears only on "legendaries" rows, and every legendary has it.
            model.Add(new ItemClassModel(18, 5, 3, "legendaries", 13.00m, 18.00m, null, null, "Gungnir", null, null, 0));
            model.Add(new ItemClassModel(22, 2, 3, "spears", 5.00m, 8.00m, null, null, "Javelin"));
            model.Add(new ItemClassModel(23, 3, 3, "spears", 9.00m, 12.00m, null, null, "Trident"));
            model.Add(new ItemClassModel(24, 4, 3, "spears", 13.00m, 16.00m, null, null, "Halberd"));
            // Fifteen-argument form: after the integer come two more nulls and a text string as
            // the last argument. Among "consumables" rows the integer is distinct per row, using 0
            // to 9 and 13 to 26.
            model.Add(new ItemClassModel(25, 1, 6, "consumables", 30.00m, 30.00m, null, null, "Minor Potion", null, null, 2, null, null, "Heal for 30"));
            model.Add(new ItemClassModel(26, 2, 6, "consumables", 100.00m, 100.00m, null, null, "Potion", null, null, 4, null, null, "Heal for 100"));
            model.Add(new ItemClassModel(27, 3, 6, "consumables", 500.00m, 500.00m, null, null, "Major Potion", null, null, 0, null, null, "Heal for 500"));
            // Every "consumables" row repeats the same number in its fifth and sixth positions, as
            // 5 and 5 here. Rows that set the seventh and eighth values also make them equal.
            model.Add(new ItemClassModel(28, 1, 7, "consumables", 5.00m, 5.00m, 10.00m, 10.00m, "Bandaid", null, null, 8, null, null, "Heal for 50 over 5 seconds "));
            model.Add(new ItemClassModel(29, 2, 7, "consumables", 15.00m, 15.00m, 10.00m, 10.00m, "Bandage", null, null, 7, null, null, "Heal for 150 over 10 seconds"));
            model.Add(new ItemClassModel(30, 3, 7, "consumables", 50.00m, 50.00m, 15.00m, 15.00m, "Triage", null, null, 6, null, null, "Heal for 750 over 15 seconds"));
            model.Add(new ItemClassModel(31, 1, 9, "consumables", 20.00m, 20.00m, 15.00m, 15.00m, "Minor Slow", null, null, 3, null, null, "Slow boss attack by 20% for 15 seconds"));
            model.Add(new ItemClassModel(32, 2, 9, "consumables", 40.00m, 40.00m, 20.00m, 20.00m, "Slow", null, null, 5, null, null, "Slow boss attack by 40% for 20 seconds"));
            model.Add(new ItemClassModel(33, 3, 9, "consumables", 50.00m, 50.00m, 30.00m, 30.00m, "Major Slow", null, null, 1, null, null, "Slow boss attack by 50% for 30 seconds"));
            // Both decimals of the first pair are zero here and in the three peek rows that
            // follow, unlike the positive values elsewhere.
            model.Add(new ItemClassModel(34, 1, 10, "consumables", 0.00m, 0.00m, null, null, "Revive", null, null, 9, null, null, "Revive after death"));
            model.Add(new ItemClassModel(35, 1, 8, "consumables", 0.00m, 0.00m, 1.00m, 1.00m, "Quick Peek", null, null, 13, null, null, "Shows all card faces for 1 second"));
            model.Add(new ItemClassModel(36, 2, 8, "consumables", 0.00m, 0.00m, 2.00m, 2.00m, "Peek", null, null, 14, null, null, "Shows all card faces for 2 seconds"));
            model.Add(new ItemClassModel(37, 3, 8, "consumables", 0.00m, 0.00m, 3.00m, 3.00m, "Long Peek", null, null, 15, null, null, "Shows all card faces for 3 seconds"));
            // Uses the twelve-argument form, so no text string is passed. Unlike the two rows
            // after it, it also sets the second pair to 1 and 1.
            model.Add(new ItemClassModel(38, 1, 11, "consumables", 1.00m, 1.00m, 1.00m, 1.00m, "Match One", null, null, 16));
            model.Add(new ItemClassModel(40, 2, 11, "consumables", 2.00m, 2.00m, null, null, "Match Two", null, null, 17));
            model.Add(new ItemClassModel(41, 3, 11, "consumables", 3.00m, 3.00m, null, null, "Match Three", null, null, 18));
            // Third value 12 is shared with the "boosts" rows below. The second pair is uneven (1
            // to 3), which no other consumable-style row has.
            model.Add(new ItemClassModel(45, 5, 12, "legendaries", 1.00m, 1.00m, 1.00m, 3.00m, "Thor", null, null, 5, null, null, "Boss is stunned every time a card is played"));
            // Within "boosts" the integer after the nulls is 0, 1 and 2 across the three rows, and
            // all three are tier 4 or 3.
            model.Add(new ItemClassModel(46, 4, 12, "boosts", 5.00m, 10.00m, null, null, "Spartacus", null, null, 0, null, null, "Allows bleed through Armor"));
            // "talismans" all use third value 13, with the integer covering 0 to 5 once each.
            // Their pairs are equal, as with consumables.
            model.Add(new ItemClassModel(47, 1, 13, "talismans", 3.00m, 3.00m, 25.00m, 25.00m, "Minor Stun", null, null, 0));
            model.Add(new ItemClassModel(49, 3, 13, "talismans", 6.00m, 6.00m, 15.00m, 15.00m, "Stun", null, null, 1));
            model.Add(new ItemClassModel(50, 4, 12, "boosts", 5.00m, 10.00m, null, null, "Tlahuicole", null, null, 1, null, null, "Adds AP to all Attacks"));
            model.Add(new ItemClassModel(51, 3, 12, "boosts", 10.00m, 20.00m, null, null, "Flamma", null, null, 2, null, null, "Bossts Damage of all Attacks"));
            model.Add(new ItemClassModel(52, 2, 13, "talismans", 6.00m, 6.00m, 25.00m, 25.00m, "Minor Armor", null, null, 2));
            model.Add(new ItemClassModel(53, 4, 13, "talismans", 30.00m, 30.00m, 15.00m, 15.00m, "Armor", null, null, 3));
            model.Add(new ItemClassModel(54, 1, 13, "talismans", 12.00m, 12.00m, 25.00m, 25.00m, "Minor Heal", null, null, 4));
            model.Add(new ItemClassModel(55, 3, 13, "talismans", 60.00m, 60.00m, 15.00m, 15.00m, "Major Heal", null, null, 5));
            // Food rows leave the second pair null, and the first pair climbs with tier: 10 to 15,
            // 16 to 22, 23 to 30, then 31 to 40.
            model.Add(new ItemClassModel(56, 1, 4, "food", 10.00m, 15.00m, null, null, "Crumbs"));
            model.Add(new ItemClassModel(57, 2, 4, "food", 16.00m, 22.00m, null, null, "Snack"));
            model.Add(new ItemClassModel(58, 3, 4, "food", 23.00m, 30.00m, null, null, "Dinner"));
            model.Add(new ItemClassModel(59, 4, 4, "food", 31.00m, 40.00m, null, null, "Breakfast"));
            // This legendary takes third value 4, matching "food", and integer 4.
            model.Add(new ItemClassModel(60, 5, 4, "legendaries", 50.00m, 60.00m, null, null, "Feast", null, null, 4));
            model.Add(new ItemClassModel(61, 1, 5, "armor", 5.00m, 8.00m, null, null, "Sweater"));
            model.Add(new ItemClassModel(62, 2, 5, "armor", 9.00m, 13.00m, null, null, "Leather Armor"));
            model.Add(new ItemClassModel(64, 3, 5, "armor", 14.00m, 19.00m, null, null, "Chainmail"));
            model.Add(new ItemClassModel(65, 4, 5, "armor", 20.00m, 26.00m, null, null, "Platemail"));
            model.Add(new ItemClassModel(66, 5, 5, "legendaries", 30.00m, 40.00m, null, null, "Kavacha", null, null, 2));
            // "axes" rows use third value 14 and set no second pair in either block.
            model.Add(new ItemClassModel(69, 1, 14, "axes", 1.00m, 3.00m, null, null, "Hatchet"));
            model.Add(new ItemClassModel(70, 2, 14, "axes", 4.00m, 6.00m, null, null, "Tomahawk"));
            model.Add(new ItemClassModel(71, 3, 14, "axes", 7.00m, 9.00m, null, null, "Bardiche"));
            model.Add(new ItemClassModel(72, 4, 14, "axes", 10.00m, 12.00m, null, null, "Battle Axe"));
            model.Add(new ItemClassModel(73, 1, 15, "daggers", 1.00m, 2.00m, 15.00m, 15.00m, "Letter Opener"));
            model.Add(new ItemClassModel(74, 2, 15, "daggers", 3.00m, 4.00m, 15.00m, 15.00m, "Pocket Knife"));
            model.Add(new ItemClassModel(75, 3, 15, "daggers", 5.00m, 6.00m, 20.00m, 20.00m, "Butterfly Knife"));
            model.Add(new ItemClassModel(77, 4, 15, "daggers", 7.00m, 8.00m, 20.00m, 20.00m, "Bowie Knife"));
            model.Add(new ItemClassModel(78, 5, 14, "legendaries", 13.00m, 16.00m, null, null, "Parashu", null, null, 6));
            model.Add(new ItemClassModel(79, 5, 15, "legendaries", 9.00m, 12.00m, 20.00m, 20.00m, "Carnwennan", null, null, 7));
            // From first value 80 on, a second block repeats tiers 1 to 4 for each weapon, food
            // and armor category. Each of those categories ends up with two rows per tier: tier 1
            // swords are Short Sword at 1 to 3 and this row at 2 to 5.
            model.Add(new ItemClassModel(80, 1, 1, "swords", 2.00m, 5.00m, 20.00m, 20.00m, "Arming Sword"));
            model.Add(new ItemClassModel(81, 1, 2, "hammers", 2.00m, 5.00m, 2.00m, 3.00m, "Mallet"));
            model.Add(new ItemClassModel(82, 1, 3, "spears", 2.00m, 6.00m, null, null, "Stone Spear"));
            model.Add(new ItemClassModel(83, 2, 1, "swords", 6.00m, 9.00m, 20.00m, 20.00m, "Gladius"));
            model.Add(new ItemClassModel(84, 3, 1, "swords", 11.00m, 14.00m, 20.00m, 20.00m, "Sabre"));
            model.Add(new ItemClassModel(85, 4, 1, "swords", 15.00m, 18.00m, 25.00m, 25.00m, "Katana"));
            model.Add(new ItemClassModel(86, 2, 2, "hammers", 6.00m, 9.00m, 2.00m, 3.00m, "Spiked Club"));
            model.Add(new ItemClassModel(87, 3, 2, "hammers", 11.00m, 14.00m, 3.00m, 4.00m, "Morning Star"));
            model.Add(new ItemClassModel(88, 4, 2, "hammers", 15.00m, 18.00m, 4.00m, 5.00m, "War Pick"));
            model.Add(new ItemClassModel(89, 2, 3, "spears", 8.00m, 12.00m, null, null, "Dory"));
            model.Add(new ItemClassModel(90, 3, 3, "spears", 14.00m, 18.00m, null, null, "Military Fork"));
            model.Add(new ItemClassModel(91, 4, 3, "spears", 20.00m, 24.00m, null, null, "Pike"));
            // In the second block the first pair is wider than in the first one at the same tier,
            // for example spears tier 2 at 8 to 12 against 5 to 8.
            model.Add(new ItemClassModel(92, 1, 4, "food", 15.00m, 23.00m, null, null, "Morsel"));
            model.Add(new ItemClassModel(93, 2, 4, "food", 24.00m, 33.00m, null, null, "Tea"));
            model.Add(new ItemClassModel(94, 3, 4, "food", 35.00m, 45.00m, null, null, "Appetizers"));
            model.Add(new ItemClassModel(95, 4, 4, "food", 47.00m, 60.00m, null, null, "Meal"));
            model.Add(new ItemClassModel(96, 1, 5, "armor", 8.00m, 12.00m, null, null, "Turtle Neck"));
            model.Add(new ItemClassModel(97, 2, 5, "armor", 14.00m, 20.00m, null, null, "Brigandine"));
            model.Add(new ItemClassModel(98, 3, 5, "armor", 21.00m, 29.00m, null, null, "Scale Armor"));
            model.Add(new ItemClassModel(99, 4, 5, "armor", 30.00m, 39.00m, null, null, "Tosei-gosoku"));
            model.Add(new ItemClassModel(100, 1, 14, "axes", 2.00m, 5.00m, null, null, "Hand Axe"));
            model.Add(new ItemClassModel(101, 2, 14, "axes", 6.00m, 9.00m, null, null, "Stone Axe"));
            model.Add(new ItemClassModel(102, 3, 14, "axes", 11.00m, 14.00m, null, null, "Broadaxe"));
            model.Add(new ItemClassModel(103, 4, 14, "axes", 15.00m, 18.00m, null, null, "Bearded Axe"));
            // The second dagger block leaves the second pair null, while the first dagger block
            // (first values 73 to 77) sets it to 15 or 20.
            model.Add(new ItemClassModel(104, 1, 15, "daggers", 2.00m, 3.00m, null, null, "Pen Knife"));
            model.Add(new ItemClassModel(105, 2, 15, "daggers", 5.00m, 6.00m, null, null, "Push Dagger"));
            model.Add(new ItemClassModel(106, 3, 15, "daggers", 8.00m, 9.00m, null, null, "Kris"));
            model.Add(new ItemClassModel(107, 4, 15, "daggers", 11.00m, 12.00m, null, null, "Tanto"));
            // The poison rows use only tiers 2 and 4 and third values 16 to 19, with one value per
            // poison kind. Each kind has a 2 and a 4 row with the same text.
            model.Add(new ItemClassModel(108, 2, 16, "consumables", 50.00m, 50.00m, 20.00m, 20.00m, "Minor Leeching Poison", null, null, 19, null, null, "All attacks you make heal you"));
            model.Add(new ItemClassModel(109, 4, 16, "consumables", 100.00m, 100.00m, 30.00m, 30.00m, "Major Leeching Poison", null, null, 20, null, null, "All attacks you make heal you"));
            model.Add(new ItemClassModel(110, 2, 17, "consumables", 25.00m, 25.00m, 10.00m, 10.00m, "Minor Crippling Poison", null, null, 21, null, null, "Reduces boss attack speed, stacks with slow"));
            model.Add(new ItemClassModel(111, 4, 17, "consumables", 50.00m, 50.00m, 20.00m, 20.00m, "Major Crippling Poison", null, null, 22, null, null, "Reduces boss attack speed, stacks with slow"));
            model.Add(new ItemClassModel(112, 2, 18, "consumables", 35.00m, 35.00m, 10.00m, 10.00m, "Minor Wounding Poison", null, null, 23, null, null, "Deals a portion of the bleed damage immediately"));
            model.Add(new ItemClassModel(113, 4, 18, "consumables", 75.00m, 75.00m, 20.00m, 20.00m, "Major Wounding Poison", null, null, 24, null, null, "Deals a portion of the bleed damage immediately"));
            model.Add(new ItemClassModel(114, 2, 19, "consumables", 5.00m, 5.00m, 10.00m, 10.00m, "Minor Acidic Poison", null, null, 25, null, null, "Causes a DOT effect that affects armor"));
            model.Add(new ItemClassModel(115, 4, 19, "consumables", 12.00m, 12.00m, 15.00m, 15.00m, "Major Acidic Poison", null, null, 26, null, null, "Causes a DOT effect that affects armor"));
            // The list is returned directly, and no reference to it is kept.
            return model;
        }
    }
}
