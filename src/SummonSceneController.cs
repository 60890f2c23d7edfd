/*
 * Hosts the summon screen. Start loads the displayable summon offers into the scroll window, and
 * item controllers add themselves to SummonItems. DoSummon draws prizes through DeckManager,
 * deducts the currency and saves. If the save reports failure, it refunds the currency, removes
 * the drawn cards by UniqueID, saves again and shows an error. In both cases SetResources then
 * refreshes both currency displays and each registered item's button state.
 */
using Assets.Data;
using Assets.Models;
using Assets.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Memory.Models;

public class SummonSceneController : MonoBehaviour
{
    public GameObject scrollWindow;
    public GameObject GoldResources;
    public GameObject PlatResources;

    public static SummonSceneController Instance { get; set; }
    public List<SummonItemController> SummonItems { get; set; }

    /// <summary>
    /// Set by SummonItemController while a confirm panel is open, and read by every item to ignore
    /// further presses.
    /// </summary>
    public bool InSummon { get; set; }

    public void SetResources()
    {
        GoldResources.GetComponent<ResourceDisplayController>().SetResources();
        PlatResources.GetComponent<ResourceDisplayController>().SetResources();
        SummonItems.ForEach(x => x.SetButtonStatus());
    }

    private void Awake()
    {
        Instance = this;
        SummonItems = new List<SummonItemController>();
    }

    public void DoSummon(SummonItemModel item, int number, int cost)
    {
        var prizes = DeckManager.Instance.DoSummon(item, number);
        // Callers check the balance beforehand; this line subtracts unconditionally.
        StateManager.Instance.player.Items[(DropItemEnum)item.DropItemID] -= cost;

        if (StateManager.Instance.dataManager.PlayerData.SaveData())
        {
            StateManager.Instance.canvasController.ShowSummonPanel(prizes);
        }
        else
        {
            // give back the currency
            StateManager.Instance.player.Items[(DropItemEnum)item.DropItemID] += cost;

            // remove the cards won
            var ids = prizes.Select(x => x.UniqueID).ToList();
            // Filtering by this draw's UniqueIDs removes only the cards just won; for example, a
            // five-card draw removes exactly those five items.
            StateManager.Instance.player.GameItems = StateManager.Instance.player.GameItems.Where(x => !ids.Contains(x.UniqueID)).ToList();
            StateManager.Instance.dataManager.PlayerData.SaveData();

            // show error
            StateManager.Instance.canvasController.ShowConfirmPanel("Summon failed. Please try again from a more stable internet connection.", false);
        }

        SetResources();
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Only offers whose Display flag is set are listed.
        scrollWindow.GetComponent<ScrollWindowController>().LoadItems(StateManager.Instance.dataManager.SummonItemData.Data.Where(x => x.Display).ToList());
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
