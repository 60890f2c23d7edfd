/*
 * Acts as a selectable item tile in the deck scene: setting Item fills in the visuals, and a click
 * reports the tile to DeckSceneController and shows its selection marker.
 */
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectController : ButtonController
{
    PlayerItem _item;
    GameObject _selectedImage;

    public PlayerItem Item
    {
        get { return _item; }
        set
        {
            _item = value;

            var itemImg = this.transform.Find("Image").gameObject;

            // A consumable gets the plain image and a quantity label; every other type hides that
            // image and shows the talisman child instead.
            if (_item.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Consumable)
            {
                // The count comes from the player's consumables by ItemClassID and shows 0 when
                // that class is absent.
                var qty = StateManager.Instance.player.Consumables.ContainsKey(_item.ItemClass.ItemClassID) ? StateManager.Instance.player.Consumables[_item.ItemClass.ItemClassID].ToString() : "0";
                this.gameObject.UpdateText("Text", qty);
                itemImg.GetComponent<Image>().sprite = _item.GetSprite();
            }
            else
            {
                itemImg.SetActive(false);
                var talisman = this.transform.Find("TalismanImage").gameObject;
                talisman.GetComponent<TalismanController>().SetTalisman(_item);
                talisman.SetActive(true);
            }
        }
    }

    public bool Selected
    {
        set
        {
            // The marker child is chosen on first use from the item's type, so Item must be set
            // before Selected; consumables use SelectedImage and other types use TalismanSelected.
            if (_selectedImage == null)
            {
                if (_item.ItemClass.SubType().ItemTypeID == (int)ItemTypeEnum.Consumable)
                {
                    _selectedImage = this.transform.Find("SelectedImage").gameObject;
                }
                else
                {
                    _selectedImage = this.transform.Find("TalismanSelected").gameObject;
                }
            }
            _selectedImage.SetActive(value);
        }
    }

    protected override void MouseDown()
    {
        // The scene controller is told first, then this tile shows its own marker.
        DeckSceneController.Instance.SetSelectedItem(this);
        Selected = true;
    }

    void Update()
    {

    }
}
