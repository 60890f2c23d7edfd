/*
 * Runs a deck-editing screen. It copies one of the player's saved decks into a working Deck, lets
 * the player add or remove cards and fill two consumable slots and one talisman slot, checks the
 * deck against composition rules, and writes it back on save. All input arrives through two
 * StateManager events: ActionFired carries string action names that route to loading, slot
 * selection, closing and saving, while CardSelected runs a click-to-select, click-again-to-apply
 * toggle for cards. While editing, the cards live in ActiveDeck and the slotted items live in
 * separate fields, and SaveDeck merges them. Awake subscribes to the events, Start resolves the
 * card window and slider before loading the active deck, and OnDestroy unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Rarity = Memory.Models.RarityEnum;

public class DeckSceneController : MonoBehaviour
{
    private CardWindowController cardWindow;
    private DeckSliderController deckSlider;

    public GameObject DeckSlider;
    public GameObject DeckText;
    public GameObject ProblemText;
    public GameObject SelectionPanel;
    public GameObject Consumable1;
    public GameObject Consumable2;
    public GameObject Talisman;
    public GameObject CardWindow;
    public GameObject SaveButton;
    public GameObject DeckButton;
    
    public int MinWeapons = 0;
    public int MaxWeapons;
    public int MinPerType = 0;
    public int MaxPerType;
    public int CardsPerDeck;
    public Vector2 ItemSelectPosition;

    /// <summary>
    /// Working copy being edited; LoadDeck puts only Card-type items here, and consumables and the
    /// talisman are appended only in SaveDeck.
    /// </summary>
    public Deck ActiveDeck { get; set; } = new Deck();

    private CardInfoController _selectedCard;

    private List<GameObject> _selectionItems;
    /// <summary>
    /// Set after any edit; while true the deck-switch button is disabled and "close" asks for
    /// confirmation.
    /// </summary>
    private bool dirty = false;

    public List<GameObject> DeckIcons;

    private int _deckNumber;

    public static DeckSceneController Instance { get; set; }

    /// <summary>
    /// Slot the item panel is choosing for, set from the action name before ShowSelectionPanel and
    /// read by SelectItem on confirm.
    /// </summary>
    private string selectionId { get; set; }

    private PlayerItem consumable1 { get; set; }
    private PlayerItem consumable2 { get; set; }
    private PlayerItem talisman { get; set; }
    private ItemSelectController selectedItem { get; set; }

    /// <summary>
    /// These strings serve both as incoming action names and as slot identifiers in selectionId.
    /// </summary>
    private const string CONSUMABLE1 = "consumable1";
    private const string CONSUMABLE2 = "consumable2";
    private const string TALISMAN = "talisman";

    private GameObject _talismanObject;

    private Sprite _consumableImage;
    private Sprite _talismanImage;

    private Button _selectDeckButton;
    void Awake()
    {
        StateManager.Instance.CardSelected += Instance_CardSelected;
        StateManager.Instance.ActionFired += Instance_ActionFired;
        Instance = this;
        _consumableImage = Resources.Load<Sprite>("spritesheets/pick consumable");
        _talismanImage = Resources.Load<Sprite>("spritesheets/pick talisman");
    }

    /// <summary>
    /// Rebuilds the working state from the saved deck at deckNumber: the description and Card-type
    /// items go into a fresh Deck, the first two consumables fill the two slots, and the first
    /// talisman fills its slot. If the loaded deck passes VerifyDeck, it becomes the player's
    /// active deck in memory, but nothing is persisted here.
    /// </summary>
    private void LoadDeck(int deckNumber)
    {
        _deckNumber = deckNumber;
        ActiveDeck = new Deck();
        ActiveDeck.Description = StateManager.Instance.player.Decks[deckNumber].Description;
        var items = StateManager.Instance.player.Decks[deckNumber].items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Card).ToList();
        ActiveDeck.items.AddRange(items);
        var consumables = StateManager.Instance.player.Decks[deckNumber].items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Consumable).ToList();
        consumable1 = consumables.Count>0?consumables[0]:null;
        consumable2 = consumables.Count>1?consumables[1]:null;
        talisman = StateManager.Instance.player.Decks[deckNumber].items.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Talisman).FirstOrDefault();
        // The zero-based index is shown one-based, so index 0 reads "Deck 1".
        DeckButton.transform.FindDeepChild("Text").gameObject.GetComponent<Text>().text = "Deck " + (deckNumber + 1);
        SetConsumables();
        // RebuildDecks uses cardWindow and deckSlider, which Start assigns, so LoadDeck must not
        // run before Start.
        RebuildDecks();
        SetDirty(false);

        if (VerifyDeck())
        {
            StateManager.Instance.player.ActiveDeck = _deckNumber;
        }
    }

    /// <summary>
    /// The select-deck button is found lazily on first use, and it is enabled only while there are
    /// no unsaved changes.
    /// </summary>
    private void SetDirty(bool dirt)
    {
        if(_selectDeckButton==null)
        {
            _selectDeckButton = DeckButton.transform.FindDeepChild("Button").GetComponent<Button>();
        }
        dirty = dirt;
        _selectDeckButton.interactable = !dirty;
    }

    private void RebuildDecks()
    {
        cardWindow.SetDeck(ActiveDeck);
        deckSlider.SetDeck(ActiveDeck);
    }

    /// <summary>
    /// DeckIcons are matched to effects by position: the first icon counts AP, then Crush, Bleed,
    /// Poison, Stun and Vigor, and the seventh and any later icon count Armor.
    /// </summary>
    private void SetIconCounts()
    {
        var index = 1;
        foreach (var icon in DeckIcons)
        {
            EffectEnum effect;
            switch(index)
            {
                case 1: effect=EffectEnum.AP; break;
                case 2: effect=EffectEnum.Crush; break;
                case 3: effect=EffectEnum.Bleed; break;
                case 4: effect=EffectEnum.Poison; break;
                case 5: effect=EffectEnum.Stun; break;
                case 6: effect=EffectEnum.Vigor; break;
                default: effect=EffectEnum.Armor; break;
            }
            index++;
            // Counts cards whose subtype effect matches; for example, three Bleed cards make the
            // third icon show "3".
            var c = ActiveDeck.items.Where(x=>x.ItemClass.SubType().EffectID.HasValue && x.ItemClass.SubType().EffectID.Value==(int)effect).Count();
            icon.UpdateText("Text", c.ToString());
        }
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch(e.Action)
        {
            case "selectdeck1":
            case "selectdeck2":
            case "selectdeck3":
            case "selectdeck4":
                ShowSelectDeck(false);
                // Only the last character is parsed, so "selectdeck3" gives 3, which becomes deck
                // index 2.
                LoadDeck(Convert.ToInt32(e.Action.Substring(e.Action.Length - 1)) - 1);
                break;
            case "deck":
                ShowSelectDeck(true);
                break;
            case CONSUMABLE1:
            case CONSUMABLE2:
            case TALISMAN:
                selectionId = e.Action;
                ShowSelectionPanel();
                break;
            case "itempanelconfirm":
                SelectItem();
                // The deck is marked dirty after SelectItem returns, whether or not an item was
                // chosen.
                SetDirty(true);
                break;
            case "itempanelcancel":
                HideSelectionPanel();
                ShowSelectDeck(false);
                break;
            case "close":
                // The confirm panel fires "closeconfirm" when accepted, and that action leaves
                // without saving.
                if (dirty)
                {
                    StateManager.Instance.canvasController.ShowConfirmPanel("You have unsaved changes to your deck, are you sure you want to leave?", true,"closeconfirm");
                }
                else
                {
                    MasterGameController.Instance.ReturnToPrevScene();
                }
                break;
            case "closeconfirm":
                MasterGameController.Instance.ReturnToPrevScene();
                break;
            case "save":
                SaveDeck();
                break;
        }
    }

    /// <summary>
    /// The same SelectionPanel serves as both the deck picker and the item picker. With show true,
    /// it shows the four deck buttons and hides Confirm; with show false, it reverses those buttons
    /// and hides the panel. Any item buttons are destroyed either way.
    /// </summary>
    private void ShowSelectDeck(bool show)
    {
        ClearSelectionItems();
        SelectionPanel.transform.FindDeepChild("DeckButton1").gameObject.SetActive(show);
        SelectionPanel.transform.FindDeepChild("DeckButton2").gameObject.SetActive(show);
        SelectionPanel.transform.FindDeepChild("DeckButton3").gameObject.SetActive(show);
        SelectionPanel.transform.FindDeepChild("DeckButton4").gameObject.SetActive(show);
        SelectionPanel.transform.FindDeepChild("ConfirmButton").gameObject.SetActive(!show);
        SelectionPanel.SetActive(show);
    }

    /// <summary>
    /// Locks every card, then appends the filled slots after the cards. LoadDeck splits items by
    /// type when it reloads, so the order does not matter. The result replaces the saved deck at
    /// _deckNumber, which also becomes the active deck, and the player data is persisted before
    /// leaving the scene.
    /// </summary>
    private void SaveDeck()
    {
        ActiveDeck.items.ForEach(x => x.Locked = true);
        if (consumable1 != null)
        {
            ActiveDeck.items.Add(consumable1);
        }

        if (consumable2 != null)
        {
            ActiveDeck.items.Add(consumable2);
        }

        if (talisman != null)
        {
            ActiveDeck.items.Add(talisman);
        }
        StateManager.Instance.player.ActiveDeck = _deckNumber;
        StateManager.Instance.player.Decks[StateManager.Instance.player.ActiveDeck] = ActiveDeck;
        StateManager.Instance.dataManager.PlayerData.SaveData();

        MasterGameController.Instance.ReturnToPrevScene();
    }

    private void SelectItem()
    {
        HideSelectionPanel();
        // If no item was picked in the panel, the panel just closes and the slots are unchanged.
        if (!selectedItem)
        {
            return;
        }

        switch (selectionId)
        {
            case CONSUMABLE1:
                consumable1 = selectedItem.Item;
                break;
            case CONSUMABLE2:
                consumable2 = selectedItem.Item;
                break;
            case TALISMAN:
                talisman = selectedItem.Item;
                break;
        }

        SetConsumables();
    }

    /// <summary>
    /// Refreshes the three slot widgets from the slot fields. A filled consumable slot shows its
    /// sprite and the player's owned count for that item class, and an empty one shows the
    /// placeholder sprite with blank text. The talisman image is shown only when a talisman is
    /// slotted.
    /// </summary>
    private void SetConsumables()
    {
        if (consumable1 != null)
        {
            Consumable1.transform.FindDeepChild("Button").gameObject.GetComponent<Image>().sprite = consumable1.GetSprite();
            var c = StateManager.Instance.player.Consumables[consumable1.ItemClassID];
            Consumable1.UpdateText("Text", c.ToString());
        }
        else
        {
            Consumable1.transform.FindDeepChild("Button").gameObject.GetComponent<Image>().sprite = _consumableImage;
            Consumable1.UpdateText("Text", "");
        }

        if (consumable2 != null)
        {
            Consumable2.transform.FindDeepChild("Button").gameObject.GetComponent<Image>().sprite = consumable2.GetSprite();
            var c = StateManager.Instance.player.Consumables[consumable2.ItemClassID];
            Consumable2.UpdateText("Text", c.ToString());
        }
        else
        {
            Consumable2.transform.FindDeepChild("Button").gameObject.GetComponent<Image>().sprite = _consumableImage;
            Consumable2.UpdateText("Text", "");
        }

        // The talisman image object is found once and cached; later calls reuse it.
        if (!_talismanObject)
        {
            _talismanObject = Talisman.transform.FindDeepChild("TalismanImage").gameObject;
        }

        if (talisman != null)
        {
            _talismanObject.SetActive(true);
            _talismanObject.GetComponent<TalismanController>().SetTalisman(talisman);
        }
        else
        {
            _talismanObject.SetActive(false);
        }
    }

    private void HideSelectionPanel()
    {
        SelectionPanel.UpdateText("ItemText", "");
        SelectionPanel.SetActive(false);
    }

    /// <summary>
    /// Destroys the buttons from the previous panel build and starts a new list, so repeated
    /// openings do not stack buttons.
    /// </summary>
    private void ClearSelectionItems()
    {
        if (_selectionItems != null)
        {
            foreach (var item in _selectionItems)
            {
                Destroy(item);
            }
        }

        _selectionItems = new List<GameObject>();
    }

    /// <summary>
    /// Builds a grid of item buttons for the slot in selectionId. Talisman candidates are the
    /// player's talisman GameItems. Consumable candidates are new PlayerItems made from each item
    /// class key in player.Consumables, minus the class held in the other consumable slot, so both
    /// slots cannot hold the same class. If no candidates remain, a message is shown and the panel
    /// stays closed.
    /// </summary>
    private void ShowSelectionPanel()
    {
        ClearSelectionItems();
        // Anything other than the talisman slot takes the consumable branch.
        var itemTypeId = selectionId == TALISMAN ? (int)ItemTypeEnum.Talisman : (int)ItemTypeEnum.Consumable;
        List<PlayerItem> items;
        var selId = 0;
        if (itemTypeId == (int)ItemTypeEnum.Talisman)
        {
            items = StateManager.Instance.player.GameItems.Where(x => x.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Talisman).ToList();
            if (talisman != null)
            {
                selId = talisman.ItemClassID;
            }
            if (items.Count == 0)
            {
                StateManager.Instance.canvasController.ShowConfirmPanel("No Talismans Found");
                return;
            }
        }
        else
        {
            var otherConsumable = selectionId == CONSUMABLE1 ? consumable2 : consumable1;
            // These wrappers carry only an ItemClass, so matching against the current slot is done
            // by ItemClassID, never by item identity.
            items = StateManager.Instance.player.Consumables
                .Select(x => ItemClassDataManager.GetById(x.Key)).Select(x => new PlayerItem() { ItemClass = x })
                .ToList();
            if (otherConsumable != null)
            {
                items = items.Where(x => x.ItemClassID != otherConsumable.ItemClassID).ToList();
            }

            if (selectionId == CONSUMABLE1 && consumable1 != null)
            {
                selId = consumable1.ItemClassID;
            }

            if (selectionId == CONSUMABLE2 && consumable2 != null)
            {
                selId = consumable2.ItemClassID;
            }

            if (items.Count == 0)
            {
                StateManager.Instance.canvasController.ShowConfirmPanel("No Consumables Found");
                return;
            }
        }

        // perRow is a float so that i / perRow below is real division rather than integer
        // division.
        float perRow = 6;

        var prefab = Resources.Load<GameObject>("ItemSelectionButton");
        for (int i = 1; i <= items.Count; i++)
        {
            // Buttons are numbered from 1: for i = 7, row = ceil(7/6) = 2 and col = 7 % 6 = 1; for
            // i = 6, col starts at 0 and is bumped to 6, keeping it in row 1.
            var row = Mathf.CeilToInt(i / perRow);
            var col = i % (int)perRow;
            if (col == 0)
            {
                col = (int)perRow;
            }

            // Columns step 110 to the right from ItemSelectPosition.x minus 75, and rows step 110
            // downward.
            var x = ItemSelectPosition.x - 75f  + (col - 1) * 110;
            var y = ItemSelectPosition.y - ((row - 1) * 110);
            var p = new Vector2(x, y);
            var go = Instantiate(prefab, SelectionPanel.transform);
            go.transform.localPosition = p;

            var item = go.ItemSelectController();
            
            item.Item = items[i - 1];
            // The button for the class already in the slot starts selected; selId stays 0 when the
            // slot is empty.
            if (items[i - 1].ItemClassID == selId)
            {
                SetSelectedItem(item);
                item.Selected = true;
            }

            _selectionItems.Add(go);
        }

        SelectionPanel.SetActive(true);
    }

    /// <summary>
    /// Two-click toggle: the first click on a card selects it and shows its select text. A second
    /// click on the same UniqueID applies it: a card in MiniMode is removed from the deck, and any
    /// other card is added. Clicking a different card moves the selection to it instead.
    /// </summary>
    private void Instance_CardSelected(object sender, CardSelectedEventArgs e)
    {
        var item = e.Card.CardInfoController();
        if (_selectedCard != null)
        {
            if (_selectedCard.Item.UniqueID == item.Item.UniqueID)
            {
                if (_selectedCard.MiniMode)
                {
                    RemoveFromDeck();
                }
                else
                {
                    AddToDeck();
                }
                // Clearing the selection makes the next click start a new select-and-apply cycle.
                _selectedCard = null;
            }
            else
            {
                _selectedCard.Selected = false;
                _selectedCard.DisableSelectText();
                _selectedCard = item;
                _selectedCard.EnableSelectText();
            }
        }
        else
        {
            _selectedCard = item;
            _selectedCard.EnableSelectText();
        }
    }

    /// <summary>
    /// Checks the rules in a fixed order, and each failing check overwrites messageText, so only
    /// the last failing rule is displayed. It also refreshes the counts text and effect icons, and
    /// Save is enabled only when no rule failed.
    /// </summary>
    private bool VerifyDeck()
    {
        var deck = ActiveDeck.items;
        var weapons = deck.Where(x => x.IsWeapon()).Count();
        var messageText = string.Empty;
        // For example, "28/30 cards     4/6 weapon." with 28 cards, CardsPerDeck 30, 4 weapons and
        // MaxWeapons 6.
        var displayText = $"{deck.Count}/{CardsPerDeck} cards     {weapons}/{MaxWeapons} weapon.";

        
        if (weapons > MaxWeapons)
        {
            messageText = $"Max weapons is {MaxWeapons}";
        }
        if (weapons < MinWeapons)
        {
            messageText = $"Min weapons is {MinWeapons}";
        }

        if (deck.Count != CardsPerDeck)
        {
            messageText = $"Deck must have {CardsPerDeck} cards";
        }

        // Counts how many of the five weapon subtypes have at least one card, and at least three
        // are required below.
        var numberTypes = 0;


        if (CheckCardNumber(ItemSubTypeEnum.Spear, ref messageText) > 0)
        {
            numberTypes++;
        }

        if (CheckCardNumber(ItemSubTypeEnum.Sword, ref messageText) > 0)
        {
            numberTypes++;
        }

        if (CheckCardNumber(ItemSubTypeEnum.Axe, ref messageText) > 0)
        {
            numberTypes++;
        }

        if (CheckCardNumber(ItemSubTypeEnum.Dagger, ref messageText) > 0)
        {
            numberTypes++;
        }

        if (CheckCardNumber(ItemSubTypeEnum.Mace, ref messageText) > 0)
        {
            numberTypes++;
        }

        // Armor and Food also pass through CheckCardNumber, so they get both the MaxPerType check
        // and a fixed limit of 5.
        if (CheckCardNumber(ItemSubTypeEnum.Armor, ref messageText) > 5)
        {
            messageText = $"You can only have a maximum of 5 armor cards";
        }

        if (CheckCardNumber(ItemSubTypeEnum.Food, ref messageText) > 5)
        {
            messageText = $"You can only have a maximum of 5 food cards";
        }

        var legendaries = deck.Where(x => x.Rarity.RarityID == (int)Rarity.Legendary).ToList();
        if (legendaries.Count > 2 )
        {
            messageText = $"You can only have two legendaries in your deck.";
        }

        // The duplicate check applies only with exactly two legendaries; with more than two, the
        // count message above applies.
        if (legendaries.Count == 2 && legendaries[0].ItemClass.ItemClassID == legendaries[1].ItemClass.ItemClassID)
        {
            messageText = $"You cannot have two of the same legendary in your deck.";
        }

        // This check runs last, so its message wins over every earlier failure.
        if (numberTypes < 3)
        {
            messageText = $"You must have at least three different types of weapon cards.";
        }

        this.DeckText.UpdateText("Text", displayText);
        this.ProblemText.UpdateText("Text", messageText);
        SetIconCounts();
        SaveButton.ButtonController().button.interactable = messageText.Length==0;
        return messageText.Length == 0;

    }

    
    /// <summary>
    /// Counts cards whose item class has this subtype and writes a message if the count exceeds
    /// MaxPerType. The count is returned either way, so callers can use it for their own rules.
    /// </summary>
    private int CheckCardNumber(ItemSubTypeEnum subType, ref string messageText)
    {
        var id = (int)subType;
        var count = ActiveDeck.items.Where(x => x.ItemClass.ItemSubTypeID == id).Count();
        
        if (count > MaxPerType)
        {
            messageText = $"{ItemSubTypeDataManager.GetById(id).Name} count must be less than {MaxPerType}. You have {count}.";
        }

        return count;
    }

    /// <summary>
    /// Removes every entry sharing the selected card's UniqueID, then redraws both views, disables
    /// the deck button, re-runs validation and marks the deck dirty.
    /// </summary>
    private void RemoveFromDeck()
    {
        ActiveDeck.items = ActiveDeck.items.Where(x => x.UniqueID != _selectedCard.Item.UniqueID).ToList();
        RebuildDecks();
        DeckButton.ButtonController().button.interactable = false;
        VerifyDeck();
        SetDirty(true);
    }

    private void AddToDeck()
    {
        ActiveDeck.items.Add(_selectedCard.Item);
        RebuildDecks();
        DeckButton.ButtonController().button.interactable = false;
        VerifyDeck();
        SetDirty(true);
    }

    public void SetSelectedItem(ItemSelectController item)
    {
        // The previous button is unselected only when the new item is of a different class, and
        // the panel label shows the chosen item's name.
        if (selectedItem != null && item.Item.ItemClass.ItemClassID != selectedItem.Item.ItemClass.ItemClassID)
        {
            selectedItem.Selected = false;
        }

        selectedItem = item;
        SelectionPanel.UpdateText("ItemText", selectedItem.Item.ItemClass.ItemName);
    }


    /// <summary>
    /// The component lookups must come before LoadDeck. The first-visit help is shown once, and its
    /// flag is saved straight away so it is not shown again.
    /// </summary>
    void Start()
    {
        cardWindow = CardWindow.GetComponent<CardWindowController>();
        deckSlider = DeckSlider.GetComponent<DeckSliderController>();
        LoadDeck(StateManager.Instance.player.ActiveDeck);
        VerifyDeck();
        if (!StateManager.Instance.player.DecksHelp)
        {
            StateManager.Instance.canvasController.ShowHelp(true);
            StateManager.Instance.player.DecksHelp = true;
            StateManager.Instance.dataManager.PlayerData.SaveData();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Unsubscribes so the StateManager events no longer call into this destroyed controller.
    /// </summary>
    private void OnDestroy()
    {
        StateManager.Instance.CardSelected -= Instance_CardSelected;
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }
}
