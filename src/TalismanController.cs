/*
 * Shows a talisman's rarity and effect icons. When InGame is set, it also counts the cooldown down
 * once per second and plays the talisman as a card each time the count reaches zero. The two
 * images are found on first use from children named RarityImage and EffectImage, and then cached.
 */
using Assets.Models;
using Assets.Scripts.Models;
using Assets.Utils;
using Memory.DataManagers;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TalismanController : MonoBehaviour
{
    public bool InGame;

    private PlayerItem _item;
    private Image _rarityImage;
    private Image _effectImage;
    private int nextFire;

    private Image RarityImage
    {
        get
        {
            if (_rarityImage == null) _rarityImage = transform.Find("RarityImage").GetComponent<Image>();
            return _rarityImage;
        }
    }

    private Image EffectImage
    {
        get
        {
            if (_effectImage == null) _effectImage = transform.Find("EffectImage").GetComponent<Image>();
            return _effectImage;
        }
    }

    public void SetTalisman(PlayerItem item)
    {
        _item = item;

        // Only the item class's first effect decides the icon.
        var effect = EffectDataManager.GetById(item.ItemClass.ItemClassEffects[0].EffectID);

        // RarityID is one-based, so rarity 1 maps to sprite index 0.
        RarityImage.sprite = StateManager.Instance.CardImages["DropItems"][item.ItemClass.RarityID - 1];
        EffectImage.sprite = StateManager.Instance.CardImages["effects"][effect.ImageIndex];

        if (InGame)
        {
            nextFire = (int)item.Cooldown;
            // Invoke runs by method name: the first tick comes after one second, then one every
            // second.
            InvokeRepeating("FireCooldown", 1f, 1f);
        }
    }

    private void SetText()
    {
        gameObject.UpdateText("Text", nextFire.ToString());
    }

    private void FireCooldown()
    {
        // Ticks that arrive while the game is not in play change nothing, so the countdown pauses.
        if (!StateManager.Instance.gameVariables.gameController.InPlay) return;

        nextFire--;

        SetText();

        // Example: with Cooldown 3 the text shows 2, then 1, then 0; on that third tick the item
        // fires and the count resets to 3.
        if (nextFire > 0) return;

        // The item is wrapped in a bare CardModel with an empty Guid so it can go through
        // ItemPlayed the same way a played card does.
        var cardModel = new CardModel { ImageIndex = 0, playerItem = _item, spriteFileName = string.Empty, UniqueID = Guid.Empty };

        StateManager.Instance.gameVariables.player.ItemPlayed(cardModel);
        nextFire = (int)_item.Cooldown;
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
