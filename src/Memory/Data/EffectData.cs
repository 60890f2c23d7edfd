/*
 * Builds the table of card effects as a new list on each GetData call. Each row gives an effect
 * ID, a name, an image index, a debuff flag and a description.
 */
namespace Memory.Data
{
    using Memory.Models;
    using System;
    using System.Collections.Generic;

    public class EffectData
    {
        protected List<EffectModel> GetData()
        {
            var items = new List<EffectModel>();

            // IDs skip 12 and 15, so look effects up by EffectID rather than by list position.
            items.Add(new EffectModel(1, "Heal", 4, false, "Restores Health")); //Restores Health
            items.Add(new EffectModel(2, "HOT", 5, false, "Heal over Time affect"));
            // Only Slow, Stun and Bleed pass true for the debuff flag; every other row passes
            // false.
            items.Add(new EffectModel(3, "Slow", 3, true, "Slows the boss attack speed")); //Slows the attack speed of the boss
            items.Add(new EffectModel(4, "Stun", 6, true, "Stuns the boss")); //Stuns the boss
            // Revive, Peek, Match and Wound pass -1 as the image index. Any code that uses
            // ImageIndex as an array index has to test for it, since a negative index throws.
            items.Add(new EffectModel(5, "Revive", -1, false, "Revives player after death")); //Revive on Game Over
            items.Add(new EffectModel(6, "Peek", -1, false, "Briefly shows the face of all cards on the board"));
            // Match is the only row with a null description.
            items.Add(new EffectModel(7, "Match", -1, false, null));
            items.Add(new EffectModel(8, "Boost", 7, false, "Increases damage of other cards played"));
            items.Add(new EffectModel(9, "Bleed", 2, true, "DOT effect")); //Damage over Time
            items.Add(new EffectModel(10, "AP", 0, false, "Does damage to armor and health")); //Armor Penetration
            items.Add(new EffectModel(11, "Crush", 1, false, "Does extra damage against armor")); //Damage to Armor Boost
            items.Add(new EffectModel(13, "Armor", 13, false, "Adds Armor")); //Adds armor
            items.Add(new EffectModel(14, "Leech", 8, false, "Returns a percentage of damage done as healing"));
            items.Add(new EffectModel(16, "Poison", 9, false, "Applies any poisons equiped"));
            items.Add(new EffectModel(17, "Corrosion", 10, false, "DOT effect that affects armor")); //Damage over time for armor
            items.Add(new EffectModel(18, "Wound", -1, false, "Removes bleed effect for immediate damage"));
            items.Add(new EffectModel(19, "Vigor", 11, false, "Restores Stamina"));
            items.Add(new EffectModel(20, "Cripple", 12, false, "Slows the boss attack speed.Stacks with slow."));

            return items;
        }
    }
}
