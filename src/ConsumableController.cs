/*
 * Shows one consumable item as a button with a quantity label and spends one use per click.
 * SetConsumable sets the sprite, quantity and click listener. OnMouseDown passes a card model for
 * the item to the player's ItemPlayed and writes the lowered count back into the shared
 * consumables table.
 */
using Assets.Data;
using Assets.Models;
using Assets.Scripts.ScriptableObjects;
using Assets.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ConsumableController : MonoBehaviour
{
    private int _quantity;
    /// <summary>
    /// Set during a click and cleared by UnblockClick 0.5 seconds later, so rapid clicks spend one
    /// use at a time.
    /// </summary>
    bool blockClick;
    Assets.Scripts.Models.PlayerItem _item;
    Button _button;

    /// <summary>
    /// Found among the children on first use and cached.
    /// </summary>
    private Button button
    {
        get
        {
            if (_button == null)
            {
                _button = this.GetComponentInChildren<Button>();
            }
            return _button;
        }
    }

    public void SetConsumable(Assets.Scripts.Models.PlayerItem item, int quantity)
    {
        _quantity = quantity;
        _item = item;
        this.button.image.sprite = Assets.Utils.StateManager.Instance.CardImages["consumables"][item.ItemClass.ImageIndex.Value];
        // Buttons for the roll-again, recycling, shuffle, peek and physical power-up subtypes
        // start non-interactable.
        this.button.interactable = item.ItemClass.ItemSubTypeID != (int)ItemSubType.Power_Up_Roll_Again
                                    && item.ItemClass.ItemSubTypeID != (int)ItemSubType.Power_Up_Recycling
                                    && item.ItemClass.ItemSubTypeID != (int)ItemSubType.Power_Up_Shuffle
                                    && item.ItemClass.ItemSubTypeID != (int)ItemSubType.Power_Up_Peek
                                    && item.ItemClass.ItemSubTypeID != (int)ItemSubType.Physical_Power_Up;
        this.SetQtyText();
        button.onClick.AddListener(OnMouseDown);
    }

    public void SetQty(int quantity)
    {
        _quantity = quantity;
        SetQtyText();
    }

    private void SetQtyText()
    {
        this.gameObject.UpdateText("Text", _quantity.ToString());
    }

    void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnGUI()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // Nothing happens when no uses are left, during the click pause, or when the game
        // controller is not in play.
        if (_quantity == 0 || blockClick || ! Assets.Utils.StateManager.Instance.gameVariables.gameController.InPlay)
        {
            return;
        }

        blockClick = true;

        // A card model that carries only the item, with an empty id, stands for the consumable in
        // ItemPlayed.
        var card = new CardModel()
        {
            ImageIndex = 0,
            playerItem = _item,
            spriteFileName = String.Empty,
            UniqueID = Guid.Empty
        };

        Assets.Utils.StateManager.Instance.gameVariables.player.ItemPlayed(card);
        _quantity--;
        Assets.Utils.StateManager.Instance.gameVariables.consumables[_item] = _quantity;
        SetQtyText();
        if (_quantity == 0)
        {
            button.interactable = false;
        }

        Invoke("UnblockClick", 0.5f);
    }

    void UnblockClick()
    {
        blockClick = false;
    }
}
