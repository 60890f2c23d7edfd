/*
 * Central helper for the game's items, reached through the static Instance. It caches sprite
 * sheets, builds player items and decks, moves a chosen deck into the running game, raises item
 * values through levels and grades, and handles summons, rewards, purchases and XP feeding. Most
 * methods read or write shared state on StateManager.Instance, chiefly player, gameVariables and
 * dataManager; the summon and reward methods persist through PlayerData.SaveData. A typical flow
 * is LoadImages, then SetGameDeck to split a Deck into cards, talismans and consumables, then
 * GetGameDeck to turn gameVariables.deck into CardModels whose frames come from the cached sheets.
 */
using System.Collections.Generic;
using Assets.Models;
using System;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Data
{
    public class DeckManager
    {
        /// <summary>
        /// Sheets already loaded, keyed by resource name. GetGameDeck indexes this directly, so a
        /// sheet must be loaded here before any card uses it.
        /// </summary>
        Dictionary<string, Sprite[]> images = new Dictionary<string, Sprite[]>();
        public const string RARITY_ICONS = "rarity";
        public const string GAME_ICONS = "GameIcons";
        public const string EFFECT_ICONS = "effects";
        public const string EFFECT_ICONS_16 = "effects";
        public const string DROP_ITEMS = "DropItems";
        public const string CONSUMABLE_ICONS = "consumables";
        /// <summary>
        /// Loads each sheet the game uses and publishes it to StateManager.Instance.CardImages.
        /// Names already cached are not reloaded, so calling this again only republishes them.
        /// </summary>
        public void LoadImages()
        {
                LoadImage("armor");
                LoadImage("daggers");
                LoadImage("axes");
                LoadImage(CONSUMABLE_ICONS);
                LoadImage("effects");
                LoadImage("effects");
                LoadImage("food");
                LoadImage(RARITY_ICONS);
                LoadImage("legendaries");
                LoadImage(GAME_ICONS);
                LoadImage("hammers");
                LoadImage("spears");
                LoadImage("swords");
                LoadImage("boosts");
                LoadImage("talismans");
                LoadImage(DROP_ITEMS);

        }

        private void LoadImage(string resourceName)
        {
            if (!images.ContainsKey(resourceName))
            {
                
                // Resources.LoadAll reads every sprite under "spritesheets/<name>" in a Resources
                // folder, and later calls reuse the cached array.
                images[resourceName] = Resources.LoadAll<Sprite>("spritesheets/" + resourceName);
            }

            // Runs even on a cache hit, so the CardImages entry is refreshed on every call.
            StateManager.Instance.CardImages[resourceName] = images[resourceName];
        }

        public static DeckManager Instance { get; } = new DeckManager();
        /// <summary>
        /// Builds a fresh level-1 item from the first class row matching both subtype and rarity.
        /// It starts at the rarity's start grade, with the class's start value and a new GUID. Both
        /// lookups must find a row, because FirstOrDefault yields null otherwise and the property
        /// reads below would throw.
        /// </summary>
        public PlayerItem GetItem(RarityEnum rarity, ItemSubTypeEnum itemType)
        {
            var item = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.ItemSubTypeID == (int)itemType && x.RarityID == (int)rarity).FirstOrDefault();
            var rarityModel = StateManager.Instance.dataManager.RarityData.Data.Where(x => x.RarityID == (int)rarity).FirstOrDefault();
            // Cooldown falls back to 0 when the class has no CooldownStart.
            return new PlayerItem()
            {
                Cooldown = item.CooldownStart.HasValue ? item.CooldownStart.Value : 0,
                GradeID = rarityModel.StartGradeID,
                ItemClass = item,
                Level = 1,
                UniqueID = Guid.NewGuid().ToString(),
                Value = item.StartValue
            };

        }

        /// <summary>
        /// Turns each PlayerItem in gameVariables.deck into a CardModel with its own GUID, choosing
        /// a sprite sheet and a frame for each card.
        /// </summary>
        public List<CardModel> GetGameDeck()
        {

            var deck = new List<CardModel>();
            // Pools of unused frame indices for each sheet, local to this call, so cards on the
            // same sheet get different frames.
            var imgIdxs = new Dictionary<string, List<int>>();
            foreach (var item in StateManager.Instance.gameVariables.deck)
            {
                // Uses the class's own sheet when its name is non-empty, otherwise the subtype's
                // sheet.
                string image = item.ItemClass.SpriteFileName.Length > 0 ? item.ItemClass.SpriteFileName : item.ItemClass.SubType().SpriteFileName;
                int imageIdx = 0;
                // A fixed ImageIndex wins; without one, a frame is drawn from the sheet's pool.
                if (!item.ItemClass.ImageIndex.HasValue)
                {
                    if (!imgIdxs.ContainsKey(image))
                    {
                        var list = new List<int>();
                        // The pool starts as every frame of the cached sheet, 0 to Length-1.
                        for (int i = 0, c = images[image].Length; i < c; i++)
                        {
                            list.Add(i);
                        }
                        imgIdxs[image] = list;

                    }
                    // Draws without replacement. With pool [0,1,2], Range(0,3) returns 0 to 2
                    // because the int max is exclusive; picking 1 assigns frame 1 and leaves [0,2]
                    // for the next card on that sheet.
                    int idx = UnityEngine.Random.Range(0, imgIdxs[image].Count);
                    imageIdx = imgIdxs[image][idx];
                    imgIdxs[image].RemoveAt(idx);
                }
                else
                {
                    imageIdx = item.ItemClass.ImageIndex.Value;
                }

                var card = new CardModel()
                {
                    playerItem = item,
                    UniqueID = Guid.NewGuid(),
                    ImageIndex = imageIdx,
                    spriteFileName = image,

                };
                deck.Add(card);
            }

            return deck;
        }

        /// <summary>
        /// Splits the deck by the subtype's item type into gameVariables.deck, talismans and
        /// consumables, and items of any other type are left out. Consumables also draw down the
        /// player's stock.
        /// </summary>
        public void SetGameDeck(Deck deck)
        {
            var cards = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Card).ToList();
            StateManager.Instance.gameVariables.deck = cards;
            StateManager.Instance.gameVariables.talismans = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Talisman).ToList();
            var consums = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Consumable).ToList();
            // Replaced on each call, so quantities from an earlier deck do not carry over.
            StateManager.Instance.gameVariables.consumables = new Dictionary<PlayerItem, int>();
            foreach (var consum in consums)
            {
                
                // MaxQty must be set for consumable subtypes, since .Value on an empty nullable
                // throws InvalidOperationException.
                int max = consum.ItemClass.SubType().MaxQty.Value;
                int have = StateManager.Instance.player.Consumables[consum.ItemClass.ItemClassID];
                // These writes land on the same PlayerItem objects held in deck.items, so the
                // deck's items change too.
                if (consum.ItemClass.CooldownEnd.HasValue)
                    consum.Cooldown = consum.ItemClass.CooldownEnd.Value;

                consum.Value = consum.ItemClass.EndValue;
                // Takes the smaller of cap and stock. Max 3 with 5 owned gives 3 and leaves 2; max
                // 3 with 1 owned gives 1 and leaves 0.
                int qty = max > have ? have : max;
                StateManager.Instance.gameVariables.consumables.Add(consum, qty);
                StateManager.Instance.player.Consumables[consum.ItemClass.ItemClassID] -= qty;

            }

        }

        /// <summary>
        /// Stops at the first consumable whose stock is below its subtype's MaxQty: it points
        /// ShopScreen at the shop for that rarity, asks the player to buy more and returns false.
        /// Returns true when all consumables are fully stocked or the deck has none. SetGameDeck
        /// itself would accept a partial quantity.
        /// </summary>
        public bool CheckConsumables(Deck deck)
        {
            var consums = deck.items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Consumable).ToList();
            foreach (var consum in consums)
            {
                int max = consum.ItemClass.SubType().MaxQty.Value;
                int have = StateManager.Instance.player.Consumables[consum.ItemClass.ItemClassID];
                if (max > have)
                {
                    // Rare consumables route to the platinum shop; every other rarity routes to
                    // the gold shop.
                    StateManager.Instance.ShopScreen = consum.ItemClass.RarityID == (int)RarityEnum.Rare ? "platinumshop" : "goldshop";
                    StateManager.Instance.canvasController.ShowConfirmPanel($"You only have {have}/{max} {consum.ItemClass.ItemName}. Would you like to buy more?", true, "", "");


                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Builds the fixed 25-item starter deck: 10 common and 9 uncommon axes, swords and spears,
        /// 2 common food, 3 common armor and 1 uncommon armor. Each entry is a separate GetItem
        /// result with its own GUID, and all are locked.
        /// </summary>
        public Deck GetStarterDeck()
        {
            Deck deck = new Deck();
            deck.Description = "Starter Deck";
            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Axe));

            }
            for (int i = 0; i < 4; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Sword));
            }
            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Spear));
            }
            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Uncommon, ItemSubTypeEnum.Axe));

            }
            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Uncommon, ItemSubTypeEnum.Sword));
            }
            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Uncommon, ItemSubTypeEnum.Spear));
            }

            for (int i = 0; i < 2; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Food));
            }

            for (int i = 0; i < 3; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Common, ItemSubTypeEnum.Armor));
            }

            for (int i = 0; i < 1; i++)
            {
                deck.items.Add(DeckManager.Instance.GetItem(RarityEnum.Uncommon, ItemSubTypeEnum.Armor));
            }

            foreach (var item in deck.items)
            {
                item.Locked = true;
            }
            return deck;
        }


        /// <summary>
        /// Adds xp to target, rolling over as many levels as it covers up to the grade's level cap.
        /// Value is recomputed only if at least one level was gained. Nothing happens once the item
        /// is already at the cap.
        /// </summary>
        public void LevelCard(PlayerItem target, int xp)
        {
            if (target.Level >= target.Grade.Levels)
                return;
            var hasLevelled = false;
            // The next level costs what remains after current XP, and XPToNextLevel is re-read on
            // each pass. Example: XP 30, need 100 and xp 90 spend 70, gain a level, reset XP to 0
            // and leave 20; if the next level costs more than 20, the loop ends and XP becomes 20.
            while (xp >= (target.XPToNextLevel() - target.XP) &&
                   target.Grade.Levels > target.Level)
            {
                xp -= target.XPToNextLevel() - target.XP;
                target.Level++;
                hasLevelled = true;
                target.XP = 0;
            }
            // The leftover is kept even when the level cap stopped the loop.
            target.XP += xp;
            if (!hasLevelled)
                return;
            // Counts the grades above the rarity's starting grade, and each one shifts the value
            // band up by one span of EndValue minus StartValue.
            int rarityLevels = target.GradeID - target.Rarity.StartGradeID;
            int span = (int)((target.ItemClass.EndValue - target.ItemClass.StartValue));
            // A zero span counts as 1, so the upper bound still rises with rarityLevels.
            if (span == 0)
                span = 1;
            int nextGradeValue = (int)(target.ItemClass.EndValue + (span * rarityLevels));
            int currGradeValue = (int)((target.ItemClass.StartValue + (target.ItemClass.EndValue - target.ItemClass.StartValue) * rarityLevels)+1);
            if (target.Level < target.Grade.Levels)
            {
                // Example with StartValue 10, EndValue 20, rarityLevels 1 and 5 levels: next is 30
                // and current is 21. At level 3, levelSpan is round(10/5*2) = 4, so Value is 25,
                // capped at 30; at level 5 Value is 30.
                int levelSpan = (int)Math.Round((target.ItemClass.EndValue - target.ItemClass.StartValue) / target.Grade.Levels * (target.Level - 1));
                target.Value = currGradeValue + levelSpan;
                if (target.Value > nextGradeValue)
                    target.Value = nextGradeValue;
            }
            else
                target.Value = nextGradeValue;
            // Equipment slot items take their value from the grade ID instead. Below 7 gives 1, 7
            // and 8 give 2, 9 gives 3, and 10 gives 3 until its last level and 4 there. Higher
            // grade IDs keep the computed value.
            if (target.ItemClassID == (int)ItemClassEnum.EquipmentSlot)
            {
                if (target.GradeID < 7)
                    target.Value = 1;
                if (target.GradeID == 7 || target.GradeID == 8)
                    target.Value = 2;
                if (target.GradeID == 9 || (target.GradeID == 10 && target.Level < target.Grade.Levels))
                    target.Value = 3;
                if (target.GradeID == 10 && target.Level == target.Grade.Levels)
                    target.Value = 4;
            }


        }

        /// <summary>
        /// Spends coins (EnhanceCost times 20) and the grade's drop item, then promotes target one
        /// grade. It resets Level and XP and sets Value to the new grade's starting value.
        /// </summary>
        public void EvolveCard(PlayerItem target)
        {
            // Costs are taken before GradeID is incremented below.
            StateManager.Instance.player.Items[DropItemEnum.Coins] -= (target.Grade.EnhanceCost.Value * 20);
            StateManager.Instance.player.Items[(DropItemEnum)target.Grade.DropItemID.Value] -= target.Grade.DropItemQty.Value;

            target.GradeID++;
            target.Level = 1;
            target.XP = 0;
            int rarityLevels = target.GradeID - target.Rarity.StartGradeID;
            int span = (int)((target.ItemClass.EndValue - target.ItemClass.StartValue));
            var spanShift=1;

            if (span == 0)
            {
                span = 1;
                spanShift = 0;
            }

            // Matches LevelCard's level-1 value for the same grade. StartValue 10, EndValue 20 and
            // rarityLevels 2 give 10 + 20 + 1 = 31; with equal start and end of 5 the shift is 0,
            // giving 5 + 2 = 7.
            target.Value = target.ItemClass.StartValue + (span * rarityLevels)+spanShift;

            // Same grade-ID mapping as LevelCard at level 1, so grade 10 gives 3 here; the value 4
            // only comes from reaching that grade's last level in LevelCard.
            if (target.ItemClassID == (int)ItemClassEnum.EquipmentSlot)
            {
                if (target.GradeID < 7)
                    target.Value = 1;
                if (target.GradeID == 7 || target.GradeID == 8)
                    target.Value = 2;
                if (target.GradeID == 9 || target.GradeID == 10)
                    target.Value = 3;

            }

        }

        /// <summary>
        /// Predicts the level target would reach after gaining xp, without changing target. The
        /// first level costs the remaining XPToNextLevel, and each later one costs round(XPPerLevel
        /// times LevelFactor times the new level).
        /// </summary>
        public int CalcLevel(PlayerItem target, int xp)
        {
            xp -= target.XPToNextLevel();
            xp += target.XP;
            int level = target.Level;
            // Example: Level 1, XP 0, XPToNextLevel 100, XPPerLevel 100, LevelFactor 0.5 and xp
            // 200 leave 100, reaching level 2. Subtracting 100 leaves 0, reaching level 3.
            // Subtracting 150 leaves -150, so the result is 3, given a cap above 3.
            while (xp >= 0 && target.Grade.Levels > level)
            {
                level++;
                xp -= (int)(Math.Round(target.Grade.XPPerLevel * (target.Rarity.LevelFactor * level)));
            }
            return level;

        }

        /// <summary>
        /// Always grants exactly one talisman whatever number is, and skips classes the player
        /// already owns while any other is left. Common_Talisman draws common or uncommon; other
        /// summons draw rare or epic.
        /// </summary>
        private List<PlayerItem> TalismanSummon(SummonItemModel item, int number)
        {
            // Candidates are all classes of the summon's item type. The list is then narrowed by
            // rarity, and to unowned classes when any remain.
            var items = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.SubType().ItemTypeID == item.ItemTypeID).ToList();
            var player = StateManager.Instance.player;
            ItemClassModel itemClass = null;
            if (item.SummonItemID == (int)SummonItemEnum.Common_Talisman) {
                items = items.Where(x=>x.RarityID==(int)RarityEnum.Common || x.RarityID==(int)RarityEnum.Uncommon).ToList();
            } else {
                items = items.Where(x => x.RarityID == (int)RarityEnum.Rare || x.RarityID == (int)RarityEnum.Epic).ToList();
            }
            var notOwned = items.Where(x => !player.GameItems.Any(y => y.ItemClassID == x.ItemClassID)).ToList();
            if (notOwned.Any())
                items = notOwned;
            // A single candidate is taken directly; otherwise one is picked uniformly at random.
            if(items.Count<2) {
                itemClass = items[0];

            } else {
                var randIdx = UnityEngine.Random.Range(0, items.Count);
                itemClass = items[randIdx];

            }
            var item2 = new PlayerItem();
            item2.InitItem(itemClass);
            // The new talisman is added and saved at once.
            StateManager.Instance.player.GameItems.Add(item2);
            StateManager.Instance.dataManager.PlayerData.SaveData();
            
            var summons = new List<PlayerItem>();
            summons.Add(item2);
            return summons;
        }
        /// <summary>
        /// Talisman summons go to TalismanSummon. Other types make number draws, each rolling a
        /// rarity and then a class of that rarity and type.
        /// </summary>
        public List<PlayerItem> DoSummon(SummonItemModel item, int number)
        {
            if(item.ItemTypeID==(int)ItemTypeEnum.Talisman) {
                return TalismanSummon(item, number);
            }
            var summons = new List<PlayerItem>();
            for (int i = 0; i < number; i++)
            {
                // The float overload includes both ends, so rand lies in [1, 100].
                var rand = UnityEngine.Random.Range(1f, 100f);
                int rarityId = 0;
                var pct = 0.0f;
                // Walks cumulative bands in list order. With Pct 70, 25 and 5, rand 80 passes 70,
                // stops at 95 and takes the second grade's rarity.
                for (int k = 0, l = item.SummonItemGrades.Count; k < l; k++)
                {
                    pct += (float)item.SummonItemGrades[k].Pct;
                    if (pct >= rand)
                    {
                        rarityId = item.SummonItemGrades[k].RarityID;
                        break;
                    }
                }
                var exists = true;
                var j = 0;
                // Re-rolls a class already in this batch, for up to 11 attempts. If every attempt
                // repeats, that draw adds nothing, so fewer than number items can come back.
                // Classes the player already owns are not excluded here, unlike in TalismanSummon.
                while (exists)
                {
                    var cards = StateManager.Instance.dataManager.ItemClassData.Data.Where(x => x.RarityID == rarityId && x.SubType().ItemTypeID == item.ItemTypeID).ToList();
                    var randCard = UnityEngine.Random.Range(0, cards.Count());
                    var item2 = new PlayerItem();
                    if (summons.Where(x => x.ItemClass.ItemClassID == cards[randCard].ItemClassID).Any())
                        exists = true;
                    else
                        exists = false;
                    if (!exists)
                    {
                        item2.InitItem(cards[randCard]);
                        summons.Add(item2);
                    }
                    j++;
                    if (j > 10)
                        break;
                }
            }
            // The whole batch is added to GameItems and saved once.
            StateManager.Instance.player.GameItems.AddRange(summons);
            StateManager.Instance.dataManager.PlayerData.SaveData();

            return summons;
        }


        /// <summary>
        /// Stores drop items that have no SummonItemID in player.Items, creating the entry if
        /// needed, and saves. Expand_Deck also raises MaxCards by qty. Drop items linked to a
        /// summon are not stored here, though the sound still plays.
        /// </summary>
        public void ReceiveReward(DropItemEnum item, int qty)
        {
            if (!DropItemDataManager.GetById((int)item).SummonItemID.HasValue)
            {
                if (item == DropItemEnum.Expand_Deck)
                    StateManager.Instance.player.MaxCards += qty;
                if (StateManager.Instance.player.Items.ContainsKey(item))
                    StateManager.Instance.player.Items[item] += qty;
                else
                    StateManager.Instance.player.Items[item] = qty;

                StateManager.Instance.dataManager.PlayerData.SaveData();

            }

            SoundController.Instance.PlaySound(SoundsEnum.CashRegister);
        }

        /// <summary>
        /// Adds qty to the player's stock of a known item class and saves. An ID with no class row
        /// does nothing, not even the sound.
        /// </summary>
        public void ReceiveItem(ItemClassEnum itemId, int qty)
        {
            if (ItemClassDataManager.GetById((int)itemId) != null)
            {
                if (!StateManager.Instance.player.Consumables.ContainsKey((int)itemId))

                    StateManager.Instance.player.Consumables.Add((int)itemId, qty);

                else
                {

                    StateManager.Instance.player.Consumables[(int)itemId] += qty;
                }
                SoundController.Instance.PlaySound(SoundsEnum.CashRegister);

                StateManager.Instance.dataManager.PlayerData.SaveData();

            }


        }

        /// <summary>
        /// Spends qty of a drop item only if the player holds at least that many; otherwise it
        /// returns false and leaves the stock unchanged. Nothing is saved here.
        /// </summary>
        public bool BuyItem(DropItemEnum dropItem, int qty)
        {
            if (!StateManager.Instance.player.Items.ContainsKey(dropItem))
                return false;
            if (StateManager.Instance.player.Items[dropItem] < qty)
                return false;
            StateManager.Instance.player.Items[dropItem] -= qty;
            return true;
           
        }

        /// <summary>
        /// Returns the XP target gains by absorbing source. It starts from all the XP source has
        /// accumulated, then scales it by grade gap, rarity gap and any active XP boost.
        /// </summary>
        public int XPGain(PlayerItem target, PlayerItem source)
        {
            decimal total = 0;
          
            // Sums each level from the rarity's start grade to source's current grade: full Levels
            // for earlier grades and source.Level for the current one. Level j costs XPPerLevel +
            // round(XPPerLevel times LevelFactor times (j-1)); with 10 and 0.5, levels 1 to 3 cost
            // 10, 15 and 20, totalling 45.
            for (int i = source.Rarity.StartGradeID; i <= source.GradeID; i++)
            {
                var levels = source.GradeID > i ? source.Grade.Levels : source.Level;
                for (int j = 1; j <= levels; j++)
                {
                    total += source.Grade.XPPerLevel + Math.Round(source.Grade.XPPerLevel * (source.Rarity.LevelFactor * (j - 1)));
                }
            }
            var gradeDiff = target.GradeID - source.GradeID;
            // The multiplier is 0.8 at equal grade and drops 0.2 for each grade target sits above
            // source. It is floored at 0.2 but has no upper cap: target one grade higher gives
            // 0.6, and source two grades higher gives 1.2.
            var multipler = .8m - (gradeDiff * .2m); 
            if (multipler < .2m)
                multipler = .2m;
            total *= multipler;

            var start = source.Rarity.RarityID > target.Rarity.RarityID ? target.Rarity.RarityID : source.Rarity.RarityID;
            var end = source.Rarity.RarityID > target.Rarity.RarityID ? source.Rarity.RarityID : target.Rarity.RarityID;
            // Runs once per rarity step, counting both ends, so equal rarity still applies one
            // factor of 0.75. Source rarity 3 against target rarity 1 multiplies by 1.25 three
            // times.
            for(int i = start; i <= end;i++)
            {
                if(source.Rarity.RarityID > target.Rarity.RarityID)
                    total *= 1.25m ;
                else
                    total *= .75m;
            }

            // Doubles the total while xpBoostTime is later than the local DateTime.Now.
            if (StateManager.Instance.player.xpBoostTime > DateTime.Now)
                total *= 2;
            // The cast truncates before doubling. 45 times 0.8 times 0.75 is 27, giving 54 with no
            // boost; 26.9 would give 52.
            return (int)total * 2;
        }
    }
}
