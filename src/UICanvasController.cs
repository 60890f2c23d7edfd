/*
 * Drives the canvas UI: a timed display text, a confirm dialog, and error, help, reward and summon
 * panels. Buttons report back as named actions through StateManager.Instance.ActionFired, and
 * Instance_ActionFired closes the matching panel. Dismissing the reward panel summons each reward
 * that has a summon item into results. ShowCards then pages those cards ten at a time, one page
 * per dismissal of the summon panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Utils;
using Assets.Scripts.BaseClasses;
using Memory.Models;
using Assets.Data;
using Memory.DataManagers;
using System.Linq;
using Assets.Scripts.Logic_Controllers;
using Assets.Scripts.Models;

public class UICanvasController : MonoBehaviour
{
    public const string ConfirmCommand = "panelconfirm";
    public const string CancelCommand = "panelcancel";

    /// <summary>
    /// Summoned cards not yet shown; ShowCards removes up to ten per page.
    /// </summary>
    List<PlayerItem> results = new List<PlayerItem>();

    private Text _displayText;
    private GameObject _panel;
    private Text _panelText;
    private GameObject _cancelButton;
    private GameObject _confirmButton;
    private GameObject _errorPanel;
    private GameObject _rewardPanel;
    private GameObject _summonPanel;
    private Dictionary<DropItemEnum, int> _rewardItems;
    private MessageBoxResult _result;

    /// <summary>
    /// Custom action names from ShowConfirmPanel. Entries are only ever added, so a later action
    /// with such a name still hides the confirm panel.
    /// </summary>
    private List<string> _dismissActions = new List<string>();

    private Text DisplayText
    {
        get
        {
            if (_displayText == null)
                _displayText = gameObject.transform.Find("DisplayText").GetComponent<Text>();

            return _displayText;
        }
    }

    private GameObject Panel
    {
        get
        {
            if (_panel == null)
                _panel = gameObject.transform.Find("Panel").gameObject;

            return _panel;
        }
    }

    public void ShowHelp(bool show)
    {
        gameObject.transform.Find("HelpPanel").gameObject.SetActive(show);
    }

    /// <summary>
    /// commandName and cancelName must not be null, since their Length is read. Custom names are
    /// recorded before the empty defaults are filled in, so the default names are never recorded
    /// and rely on the switch in Instance_ActionFired.
    /// </summary>
    public void ShowConfirmPanel(string text, bool showCancel = true, string commandName = "", string cancelName = "")
    {
        if (_cancelButton == null)
            _cancelButton = gameObject.transform.FindDeepChild("CancelButton").gameObject;

        if (_confirmButton == null)
            _confirmButton = gameObject.transform.FindDeepChild("ConfirmButton").gameObject;

        if (commandName.Length > 0 && !_dismissActions.Contains(commandName))
            _dismissActions.Add(commandName);

        if (cancelName.Length > 0 && !_dismissActions.Contains(cancelName))
            _dismissActions.Add(cancelName);

        if (commandName == string.Empty)
            commandName = ConfirmCommand;

        if (cancelName == string.Empty)
            cancelName = CancelCommand;

        if (_panelText == null)
            _panelText = gameObject.transform.FindDeepChild("PanelText").GetComponent<Text>();

        _panelText.text = text;
        _confirmButton.GetComponent<ButtonController>().commandName = commandName;
        _cancelButton.GetComponent<ButtonController>().commandName = cancelName;

        if (_cancelButton.activeSelf != showCancel)
            _cancelButton.SetActive(showCancel);

        if (!Panel.activeInHierarchy)
            Panel.SetActive(true);
    }

    /// <summary>
    /// Start must have run first, because it assigns _rewardPanel. This fills slots DropItemText1
    /// to DropItemText6 and hides unused ones; entries past the sixth are neither shown nor kept.
    /// _rewardItems is replaced on each call.
    /// </summary>
    public void ShowRewardPanel(Dictionary<DropItemEnum, int> items, string text, string xptext = "")
    {
        gameObject.UpdateText("DropItemText", text);
        gameObject.UpdateText("XPText", xptext);

        _rewardItems = new Dictionary<DropItemEnum, int>();

        const int dropItemCount = 6;

        for (int i = 0; i < dropItemCount; i++)
        {
            var panel = _rewardPanel.transform.Find($"DropItemText{i + 1}").gameObject;

            if (items.Count > i)
            {
                // Take(i + 1).Last() yields the entry at position i in enumeration order. With
                // three entries, slots 1 to 3 show them and slots 4 to 6 are hidden.
                var rewardItem = items.Take(i + 1).Last();

                var info = DropItemDataManager.GetById((int)rewardItem.Key);
                var qtyText = panel.GetComponent<Text>();
                qtyText.text = $"x{rewardItem.Value}";
                var image = panel.GetComponentInChildren<Image>();
                image.sprite = StateManager.Instance.CardImages["DropItems"][info.ImageIndex];
                panel.SetActive(true);

                // Only rewards with a summon item are kept, which DismissRewards relies on when it
                // reads SummonItemID.Value.
                if (info.SummonItemID.HasValue)
                    _rewardItems.Add(rewardItem.Key, rewardItem.Value);
            }
            else
            {
                panel.SetActive(false);
            }
        }

        _rewardPanel.SetActive(true);
    }

    /// <summary>
    /// Fills at most ten CardInfo slots in list order and hides the rest; ShowCards does the
    /// paging.
    /// </summary>
    public void ShowSummonPanel(List<PlayerItem> items)
    {
        const int summonCardCount = 10;

        for (int i = 0; i < summonCardCount; i++)
        {
            var panel = _summonPanel.transform.Find($"CardInfo{i + 1}").gameObject;

            if (items.Count > i)
            {
                panel.CardInfoController().Item = items[i];
                panel.SetActive(true);
            }
            else
            {
                panel.SetActive(false);
            }
        }

        _summonPanel.SetActive(true);
    }

    public void HideConfirmPanel()
    {
        Panel.SetActive(false);
    }

    /// <summary>
    /// HideDisplayText is invoked by name after time seconds, so renaming it breaks the automatic
    /// hide. A time of zero or less leaves the text up. Hides scheduled by earlier calls are not
    /// cancelled.
    /// </summary>
    public void SetDisplayText(string text, float time = 1.5f)
    {
        DisplayText.text = text; 
        DisplayText.gameObject.SetActive(true);

        if (time > 0)
        {
            Invoke("HideDisplayText", time);
        }
    }

    public void ShowError(string error)
    {
        _errorPanel.UpdateText("Text", error);
        _errorPanel.SetActive(true);
    }

    public void HideDisplayText()
    {
        DisplayText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Replaces results, so any cards left from an earlier batch are dropped. It then summons each
    /// stored reward with its quantity and shows the first page.
    /// </summary>
    private void DismissRewards()
    {
        _rewardPanel.SetActive(false);

        results = new List<PlayerItem>();

        foreach (var item in _rewardItems)
        {
            var dropItem = DropItemDataManager.GetById((int)item.Key);
            var summonItem = SummonItemDataManager.GetById(dropItem.SummonItemID.Value);
            results.AddRange(DeckManager.Instance.DoSummon(summonItem, item.Value));
        }

        if (results.Any())
            ShowCards();
    }

    /// <summary>
    /// Shows the next page while cards remain. With 23 cards, ShowCards first shows 10 and leaves
    /// 13; later dismissals show 10, then 3, and the fourth dismissal just closes the panel.
    /// </summary>
    private void DismissSummon()
    {
        _summonPanel.SetActive(false);

        if (results.Count > 0)
            ShowCards();
    }

    public void ShowCards()
    {
        // With ten or fewer cards, dispResults is results itself. ShowSummonPanel reads the items
        // into the slots before results.Clear() below empties that list.
        var dispResults = results.Count > 10 ? results.Take(10).ToList() : results;

        ShowSummonPanel(dispResults);

        if (results.Count > 10)
            results.RemoveRange(0, 10);
        else
            results.Clear();
    }

    void Awake()
    {
        StateManager.Instance.canvasController = this;
        DisplayText.gameObject.SetActive(false);
    }

    /// <summary>
    /// The switch closes the panel tied to a fixed action name. Afterwards, a name recorded by
    /// ShowConfirmPanel also hides the confirm panel.
    /// </summary>
    void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch(e.Action)
        {
            case ConfirmCommand:
            case CancelCommand:
                HideConfirmPanel();
                break;

            case "summonresultsdismiss":
                DismissSummon();
                break;

            case "dropitemdismiss":
                DismissRewards();
                break;

            case "errorpaneldismiss":
                _errorPanel.SetActive(false);
                break;

            case "helppanelclose":
                ShowHelp(false);
                break;
        }

        if (_dismissActions.Contains(e.Action))
        {
            HideConfirmPanel();
        }
    }

    // Use this for initialization
    void Start()
    {
        // This handler is removed again in OnDestroy; otherwise the StateManager event would go on
        // calling it after the object is destroyed.
        StateManager.Instance.ActionFired += Instance_ActionFired;

        _panelText = gameObject.transform.FindDeepChild("PanelText").GetComponent<Text>();

        _summonPanel = transform.Find("SummonResultsPanel").gameObject;
        _rewardPanel = transform.Find("DropItemPanel").gameObject;
        _errorPanel = transform.Find("ErrorPanel").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }
}
