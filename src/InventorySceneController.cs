/*
 * Builds the inventory list from the player's drop items and consumables. It also tracks the
 * single selected tile and shows that tile's description in a shared text panel.
 */
using Assets.Utils;
using Memory.Models;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class InventorySceneController : MonoBehaviour
{
    public GameObject TextObject;
    public GameObject ScrollWindow;
    InventoryButtonController _selected;
    Text _textItem;

    public static InventorySceneController Instance { get; set; }

    /// <summary>
    /// Clears the previous tile's highlight before marking the new one. The "Text" component is
    /// searched for once inside TextObject and then cached.
    /// </summary>
    public void SelectCard(InventoryButtonController item) {
        if (_selected != null) {
            _selected.Selected = false;
        }
        _selected = item;
        _selected.Selected = true;
        if (_textItem == null) {
            _textItem = TextObject.transform.FindDeepChild("Text").gameObject.GetComponent<Text>();
        }
        _textItem.text = _selected.Description;
    }

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Coins and Platinum are left out, and drop items come before consumables. For example,
        // Items {Coins:50, another item:2} plus one consumable entry gives two tiles.
        List<InventoryItem> dropItems = StateManager.Instance.player.Items.Where(x => (x.Key != DropItemEnum.Coins) && (x.Key != DropItemEnum.Platinum)).Select(x => new InventoryItem() { dropItemEnum = x.Key, qty = x.Value}).ToList();
        List<InventoryItem> consumables = StateManager.Instance.player.Consumables.Select(x => new InventoryItem() { consumableItem = (ItemClassEnum)x.Key, qty = x.Value }).ToList();
        List<InventoryItem> items = new List<InventoryItem>();
        items.AddRange(dropItems);
        items.AddRange(consumables);
        ScrollWindow.GetComponent<ScrollWindowController>().LoadItems<InventoryItem>(items);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
