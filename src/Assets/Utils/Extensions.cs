/*
 * Extension methods that shorten common calls: static records looked up by id or level through the
 * StateManager data manager, controller components fetched from a GameObject, and text, colour or
 * sprite changes applied to a named descendant found by FindDeepChild.
 */
namespace Assets.Utils
{
    using Assets.Scripts.Models;
    using Memory.DataManagers;
    using Memory.Models;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public static class Extensions
    {
        /// <summary>
        /// Reads the ranges from StateManager.Instance rather than the data argument, so
        /// dataManager must already be set. StartLevel is inclusive and EndLevel exclusive: for a
        /// range 1 to 10, level 9 matches and level 10 does not. Returns the first match, or null
        /// when no range covers the level.
        /// </summary>
        public static PlayerLevelRangeModel GetByLevel(this PlayerLevelRangeDataManager data, int level)
        {
            return StateManager.Instance.dataManager.PlayerLevelRangeData.Data.Where(x => x.EndLevel > level && x.StartLevel <= level).FirstOrDefault();
        }

        /// <summary>
        /// Matches on the class's ItemSubTypeID through the shared data manager; returns null when
        /// no record matches.
        /// </summary>
        public static ItemSubTypeModel SubType(this ItemClassModel itemClass)
        {
            return StateManager.Instance.dataManager.ItemSubTypeData.Data.Where(x => x.ItemSubTypeID == itemClass.ItemSubTypeID).FirstOrDefault();
        }

        /// <summary>
        /// Same lookup pattern as SubType, matched on RarityID.
        /// </summary>
        public static RarityModel Rarity(this ItemClassModel itemClass)
        {
            return StateManager.Instance.dataManager.RarityData.Data.Where(x => x.RarityID == itemClass.RarityID).FirstOrDefault();
        }

        /// <summary>
        /// Each of these wrappers returns the named component on the object, or null when it is not
        /// attached.
        /// </summary>
        public static CardInfoController CardInfoController(this GameObject card)
        {
            return card.GetComponent<CardInfoController>();
        }

        public static CardSceneButtonController CardSceneButtonController(this GameObject button)
        {
            return button.GetComponent<CardSceneButtonController>();
        }

        public static CardController CardController(this GameObject card)
        {
            return card.GetComponent<CardController>();
        }

        public static TalismanController TalismanController(this GameObject card)
        {
            return card.GetComponent<TalismanController>();
        }

        public static StatusBarController StatusController(this GameObject statusBar)
        {
            return statusBar.GetComponent<StatusBarController>();
        }

        public static ConsumableController ConsumableController(this GameObject consumable)
        {
            return consumable.GetComponent<ConsumableController>();
        }

        public static Assets.Scripts.BaseClasses.ButtonController ButtonController(this GameObject button)
        {
            return button.GetComponent<Assets.Scripts.BaseClasses.ButtonController>();
        }

        public static ItemSelectController ItemSelectController(this GameObject button)
        {
            return button.GetComponent<ItemSelectController>();
        }

        /// <summary>
        /// Checks direct children first, then searches each child's subtree in order, returning the
        /// first match found, or null when there is none.
        /// </summary>
        public static Transform FindDeepChild(this Transform aParent, string aName)
        {
            var result = aParent.Find(aName);
            if (result != null)
                return result;
            foreach (Transform child in aParent)
            {
                result = child.FindDeepChild(aName);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Throws if no descendant has that name or it lacks a Text component.
        /// </summary>
        public static void UpdateText(this GameObject gameObject, string textPart, string value)
        {
            gameObject.transform.FindDeepChild(textPart).gameObject.GetComponent<Text>().text = value;
        }

        public static void UpdateTextColor(this GameObject gameObject, string textPart, Color color)
        {
            gameObject.transform.FindDeepChild(textPart).gameObject.GetComponent<Text>().color = color;
        }

        /// <summary>
        /// The colour is given without the leading hash, so "FF0000" is parsed as "#FF0000"; if
        /// parsing fails, the text is left unchanged and no lookup is made.
        /// </summary>
        public static void UpdateTextColor(this GameObject gameObject, string textPart, string color)
        {
            Color newColor = Color.clear;
            if (ColorUtility.TryParseHtmlString("#" + color, out newColor))
            {
                gameObject.transform.FindDeepChild(textPart).gameObject.GetComponent<Text>().color = newColor;
            }
        }

        public static void UpdateImage(this GameObject gameObject, string objectName, Sprite image)
        {
            gameObject.transform.FindDeepChild(objectName).GetComponent<Image>().sprite = image;
        }
    }
}
