/*
 * Shows one inventory entry as a tile with its quantity, sprite and description. Clicks are
 * reported to the inventory scene, which keeps a single tile highlighted.
 */
using Assets.Scripts.BaseClasses;
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the two enums is expected to be set; qty is the count held.
/// </summary>
public class InventoryItem
{
    public DropItemEnum? dropItemEnum;
    public ItemClassEnum? consumableItem;
    public int qty;
}

public class InventoryButtonController : ButtonController, IItemController
{
    bool selected;
    private Image _image;
    private Color _baseColor;
    string _description = string.Empty;
    public void SetDropItem(DropItemEnum? dropItemEnum, ItemClassEnum? consumableItem, int qty)
    {
        gameObject.UpdateText("QtyText", qty.ToString());
        Image image = transform.Find("ItemImage").GetComponent<Image>();
        // A drop item wins if both are set. Otherwise consumableItem must be non-null, because
        // casting a null nullable to int throws. Drop items draw from the "DropItems" sheet and
        // consumables from "consumables".
        if (dropItemEnum != null)
        {
            DropItemModel dropItem = DropItemDataManager.GetById((int)dropItemEnum);
            image.sprite = StateManager.Instance.CardImages["DropItems"][dropItem.ImageIndex];
            _description = dropItem.Description;
        }
        else {
            ItemClassModel itemClass = ItemClassDataManager.GetById((int)consumableItem);
            image.sprite = StateManager.Instance.CardImages["consumables"][itemClass.ImageIndex.Value];
            _description = itemClass.Description;
        }
    }

    public string Description {
        get {
            return _description;
        }
    }

    /// <summary>
    /// Write-only. The Image and its highlight colour are looked up once, on first use, and a
    /// deselected tile becomes fully transparent.
    /// </summary>
    public bool Selected { 
        set {
            selected = value;
            if (_image == null) {
                _image = GetComponent<Image>();
                ColorUtility.TryParseHtmlString("#C0D7BB", out _baseColor);
            }
            _image.color = selected ? _baseColor : Color.clear;
        } 
    }

    public object Item { set {
            InventoryItem item = (InventoryItem)value;
            SetDropItem(item.dropItemEnum, item.consumableItem, item.qty);
        } }

    /// <summary>
    /// Clicking a tile that is already selected does nothing.
    /// </summary>
    protected override void MouseDown()
    {
        if (!selected) {
            InventorySceneController.Instance.SelectCard(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
