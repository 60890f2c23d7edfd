/*
 * Represents one owned item. It keeps saved numbers (class ID, grade ID, level, XP, value and
 * cooldown), plus lazily resolved, JSON-ignored links to its item class, grade and rarity, fetched
 * through the data managers and StateManager. InitItem sets up a new item from its class. Level
 * and grade checks then decide whether it can be enhanced or evolved, and the text, sprite and
 * effect-icon helpers build display data from the resolved models.
 */
using Assets.Utils;
using Memory.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class PlayerItem
    {
        private int _xp;
        /// <summary>
        /// Caches for the JSON-ignored lookups below; they are filled on first access, not when the
        /// item is loaded.
        /// </summary>
        private RarityModel _rarity;
        private GradeModel _grade;
        private ItemClassModel _itemClass;

        /// <summary>
        /// A new GUID for each constructed item; a UniqueID stored in loaded JSON replaces it.
        /// </summary>
        public string UniqueID { get; set; } = Guid.NewGuid().ToString();

        public int GradeID { get; set; }

        public decimal Value { get; set; }

        public decimal Cooldown { get; set; }

        public int Level { get; set; } = 1;

        public bool Locked { get; set; }

        #region Object Model

        public int XP { get; set; }

        public int ItemClassID { get; set; }

        /// <summary>
        /// Looked up by ItemClassID on first read and then cached. Changing ItemClassID directly
        /// afterwards does not refresh the cache, so assign through the setter, which needs a
        /// non-null model and copies its ID.
        /// </summary>
        [JsonIgnore]
        public ItemClassModel ItemClass
        {
            get
            {
                if (_itemClass == null)
                {
                    _itemClass = Memory.DataManagers.ItemClassDataManager.GetById(ItemClassID);
                }
                return _itemClass;
            }
            set
            {
                _itemClass = value;
                ItemClassID = _itemClass.ItemClassID;
            }
        }



        /// <summary>
        /// Gets XPToNextLevel based on Level + Rarity + Grade
        /// </summary>
        public int XPToNextLevel()
        {
            // Grade XPPerLevel times rarity LevelFactor times Level, rounded: 100, 1.5 and level 3
            // give 450.
            return (int)Math.Round(Grade.XPPerLevel * (Rarity.LevelFactor * Level));
        }

        /// <summary>
        /// FirstOrDefault yields null when no grade row has this GradeID.
        /// </summary>
        [JsonIgnore]
        public GradeModel Grade
        {
            get
            {
                if (_grade == null || _grade.GradeID != GradeID)
                {
                    // The cached grade is looked up again when GradeID changes, as on evolve.
                    _grade = Assets.Utils.StateManager.Instance.dataManager.GradeData.Data.Where(x => x.GradeID == GradeID).FirstOrDefault();
                }
                return _grade;
            }
        }

        /// <summary>
        /// Get and preset values properties from itemClassModel arg
        /// </summary>
        public void InitItem(ItemClassModel itemClassModel)
        {
            // ItemClass is assigned first because Rarity, read for the start grade, resolves
            // through ItemClass.RarityID. A null CooldownStart gives a cooldown of 0.
            ItemClass = itemClassModel;
            Value = ItemClass.StartValue;
            Cooldown = ItemClass.CooldownStart.HasValue ? ItemClass.CooldownStart.Value : 0;
            GradeID = Rarity.StartGradeID;
        }

        /// <summary>
        /// Is a weapon sub type
        /// </summary>
        public bool IsWeapon()
        {
            return
                ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Sword ||
                ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Axe ||
                ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Mace ||
                ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Dagger ||
                ItemClass.ItemSubTypeID == (int)ItemSubTypeEnum.Spear
                ;
        }

        /// <summary>
        /// if can be enhanced
        /// </summary>
        public bool AllowEnhance()
        {
            // True while Level is below the grade's level count.
            return Grade.Levels > Level;
        }

        public bool AllowEvolve()
        {
            // Evolving needs the top level of the current grade and a grade below the rarity's end
            // grade: Levels 5, Level 5, GradeID 2 and EndGradeID 4 allow it.
            return Grade.Levels == Level && Rarity.EndGradeID > GradeID;
        }

        /// <summary>
        /// Resolved once from ItemClass.RarityID and then kept; unlike Grade, it is not checked
        /// again later.
        /// </summary>
        [JsonIgnore]
        public RarityModel Rarity
        {
            get
            {
                if (_rarity == null)
                {
                    _rarity = Assets.Utils.StateManager.Instance.dataManager.RarityData.Data.Where(x => x.RarityID == ItemClass.RarityID).FirstOrDefault();
                }
                return _rarity;
            }
        }

        public UnityEngine.Sprite GetSprite()
        {
            var filename = ItemClass.SpriteFileName;
            // ImageIndex is nullable and must hold a value here; the sprite is taken from
            // CardImages by file name, then by index.
            var imageIndex = ItemClass.ImageIndex.Value;

            return Assets.Utils.StateManager.Instance.CardImages[filename][imageIndex];
        }

        public string LevelText()
        {
            // Shows Max only at the rarity's last grade and that grade's top level; otherwise it
            // shows grade and level, as in 2-3.
            if (Rarity.EndGradeID <= GradeID && Grade.Levels <= Level)
            {
                return "Max";
            }

            return $"{GradeID}-{Level}";
        }

        public string XPText()
        {
            // Produces text such as XP:120/450.
            return $"XP:{XP}/{XPToNextLevel()}";
        }

        #endregion Object Model

        public List<int> GetEffectIconIdx()
        {
            List<int> icons = new List<int>();
            // The subtype's effect icon comes first, if the subtype has one, then one icon per
            // class effect in list order; duplicates are kept.
            if (ItemClass.SubType().EffectID != null)
            {
                icons.Add(Memory.DataManagers.EffectDataManager.GetById(ItemClass.SubType().EffectID.Value).ImageIndex);
            }
            icons.AddRange(ItemClass.ItemClassEffects.Select(x => Memory.DataManagers.EffectDataManager.GetById(x.EffectID).ImageIndex).ToList());

            return icons;
        }
    }
}
