/*
 * Displays one PlayerItem as a card and handles its selection. Assigning Item rebuilds every
 * visual from the item: rarity sprite, value, description, level and XP text, lock icon and up to
 * three effect icons. Child objects are found by name on first use and cached. Pressing the card
 * marks it selected and raises CardSelected on StateManager, leaving listeners to decide what else
 * to clear. The select-text overlay and the effect icons share space, so showing the text hides
 * the icons and hiding it restores them.
 */
using Assets.Scripts.BaseClasses;
using UnityEngine;
using UnityEngine.UI;
using Assets.Utils;
using Assets.Scripts.Models;
using Memory.DataManagers;

public class CardInfoController : ButtonController
{
    public bool MiniMode;
    public bool NotSelectable;

    PlayerItem _item;
    GameObject _selectedText;
    Image _rarityImage;
    GameObject _lockImage;
    GameObject _selectedImage;
    bool _selected;

    /// <summary>
    /// Looked up by child name on first access and then cached in the backing field, as are the
    /// other child properties below.
    /// </summary>
    GameObject selectedText
    {
        get
        {
            if (_selectedText == null)
                _selectedText = transform.Find("SelectedText").gameObject;
            return _selectedText;
        }
    }

    Image rarityImage
    {
        get
        {
            if (_rarityImage == null)
            {
                var imageObj = transform.Find("RarityImage").gameObject;
                _rarityImage = imageObj.GetComponent<Image>();
            }

            return _rarityImage;
        }
    }

    GameObject lockImage
    {
        get
        {
            if (_lockImage == null)
            {
                _lockImage = transform.Find("LockImage").gameObject;
            }
            return _lockImage;
        }
    }

    GameObject selectedImage
    {
        get
        {
            if (_selectedImage == null)
            {
                _selectedImage = transform.Find("Selected").gameObject;
            }
            return _selectedImage;
        }
    }

    /// <summary>
    /// Setting Selected also shows or hides the "Selected" child, so the flag and the highlight
    /// stay in step. Setting it raises no event.
    /// </summary>
    public bool Selected
    {
        get
        {
            return _selected;
        }
        set
        {
            selectedImage.SetActive(value);
            _selected = value;
        }
    }

    public PlayerItem Item
    {
        get
        {
            return _item;
        }
        set
        {
            _item = value;
            BuildCard();
        }
    }

    /// <summary>
    /// Locked is stored on the item itself, so toggling it changes the PlayerItem, which the cards
    /// scene then saves.
    /// </summary>
    public bool Locked
    {
        get
        {
            return _item.Locked;
        }
        set
        {
            _item.Locked = value;
            lockImage.SetActive(value);
        }
    }

    void BuildCard()
    {
        // The rarity's ImageIndex picks a sprite from the "rarity" list in
        // StateManager.CardImages.
        rarityImage.sprite = StateManager.Instance.CardImages["rarity"][_item.Rarity.ImageIndex];
        gameObject.UpdateText("ValueText", ((int)_item.Value).ToString());
        if (!MiniMode)
        {
            gameObject.UpdateText("Description", _item.ItemClass.Description == null ? string.Empty : _item.ItemClass.Description);
        }

            // Talismans have no levels, so XP and level text are blanked.
            if (Item.ItemClass.SubType().ItemTypeID == (int)Memory.Models.ItemTypeEnum.Talisman)
            {
                gameObject.UpdateText("XPText", "");
                gameObject.UpdateText("LevelText", "");
            }
            else
            {
                // XP text shows only in full mode and while the level is below the grade's Levels
                // count. With 5 levels, for example, a level 5 card shows none.
                if (!MiniMode && _item.Level < _item.Grade.Levels)
                    gameObject.UpdateText("XPText", _item.XPText());
                else
                    gameObject.UpdateText("XPText", "");

                gameObject.UpdateText("LevelText", _item.LevelText());
            }
        gameObject.UpdateText("NameText", _item.ItemClass.ItemName);
        // The lock icon is only hidden here, for unlocked items in full mode. Otherwise it keeps
        // the state set earlier, for example by the Locked setter.
        if (!_item.Locked && !MiniMode)
        {
            lockImage.SetActive(false);
        }

        SetEffectIcons();
    }

    void SetEffectIcons()
    {
        var effectsIdx = _item.GetEffectIconIdx();

        // There are three icon slots. Slot j takes the j-th effect index if one exists and is
        // hidden otherwise, so effects beyond the third are not shown.
        for (int j = 0; j < 3; j++)
        {
            if (effectsIdx.Count > j)
                SetEffectIcon(j, effectsIdx[j]);
            else
                DisableEffectIcon(j);
        }
    }

    void SetEffectIcon(int effectIdx, int imgIdx)
    {
        // Slots are zero-based in code, but the children are named EffectIcon1 to EffectIcon3.
        var icon = transform.Find(string.Format("EffectIcon{0}", effectIdx+1)).gameObject;
        icon.SetActive(true);
        icon.GetComponent<Image>().sprite = StateManager.Instance.CardImages["effects"][imgIdx];
    }

    void DisableEffectIcon(int effectIdx)
    {
        var icon = transform.Find(string.Format("EffectIcon{0}", effectIdx+1)).gameObject;
        icon.SetActive(false);
    }

    protected override void MouseDown()
    {
        // Non-selectable cards ignore presses entirely and raise no event.
        if (NotSelectable)
            return;

        Selected = true;
        StateManager.Instance.CallCardSelected(gameObject);
    }

    public void EnableSelectText()
    {
        selectedText.SetActive(true);
        for (int j = 0; j < 3; j++)
        {
            DisableEffectIcon(j);
        }
    }

    public void SetSelectText(string text)
    {
        // The text goes to a child also named "SelectedText" below the selectedText object.
        selectedText.UpdateText("SelectedText", text);

        EnableSelectText();
    }

    public void DisableSelectText()
    {
        selectedText.SetActive(false);
        SetEffectIcons();
    }

    void Update()
    {

    }
}
