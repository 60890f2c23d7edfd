/*
 * Runs the cloud save and restore form. It listens for "cloudsave" and "cloudrestore" actions from
 * the state manager singleton and sends the matching request through the HTTP client singleton. A
 * save locks the player, stores the returned restore key and writes it locally. A restore fetches
 * the saved JSON and confirms completion with the server, and only then swaps in the player data.
 */
using Assets.Data;
using Assets.Scripts.Models;
using Assets.Utils;
using Newtonsoft.Json;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class CloudSaveController : MonoBehaviour
{
    public GameObject ErrorText;
    public GameObject SaveText;
    public GameObject Restore;
    public GameObject Save;
    public GameObject RestoreInput;
    public GameObject MessageText;

    void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;
        InitForm();
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch (e.Action) {
            case "cloudsave":
                CloudStore();
                break;
            case "cloudrestore":
                CloudRestore();
                break;
            default:
                break;
        }
    }

    void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Puts the player's current restore code into the input and clears both texts. After a save
    /// this shows the new key; after a restore it shows the restored player's code.
    /// </summary>
    void InitForm() {
        RestoreInput.GetComponent<InputField>().text = StateManager.Instance.player.SaveCode;
        SetErrorText("");
        SetSaveEnabled();
    }

    void CloseForm() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The error and message texts exclude each other: setting one empties the other, so only the
    /// latest outcome is visible.
    /// </summary>
    void SetErrorText(string text) {
        ErrorText.GetComponent<Text>().text = text;
        MessageText.GetComponent<Text>().text = "";
    }
    
    void SetMessageText(string text) {
        ErrorText.GetComponent<Text>().text = "";
        MessageText.GetComponent<Text>().text = text;
    }

    async Task CloudRestore() {
        string code = RestoreInput.GetComponent<InputField>().text;
        if (code.Length == 0) {
            SetErrorText("Please Enter Restore Code");
            return;
        }
        DisableButtons(true);
        CloudRestoreResponse response = await HttpClientController.Instance.CloudRestore(code);
        // Re-enabling makes Save interactable whatever the lock state, so SetSaveEnabled must
        // follow to turn it off again for a locked player.
        DisableButtons(false);
        SetSaveEnabled();
        // A null response means Post saw a non-success status. An empty SaveData string means
        // nothing was stored under that code.
        if (response != null)
        {
            if (response.SaveData.Length > 0)
            {
                Player playerData = JsonConvert.DeserializeObject<Player>(response.SaveData);
                // Local player data is replaced only once the server has completed the restore.
                bool success = await HttpClientController.Instance.CompleteRestore(code);
                if (success)
                {
                    // The player data is set before the main screen refreshes its lock, variables
                    // and currency. InitForm runs afterwards so the input shows the restored code.
                    StateManager.Instance.dataManager.PlayerData.SetPlayer(playerData);
                    MainScreenController.Instance.SetLocked();
                    MainScreenController.Instance.SetVariables();
                    MainScreenController.Instance.ResetCurrency();
                    InitForm();
                    SetMessageText("Restore Complete");
                }
                else {
                    SetErrorText("Restore Failed");
                }
            }
            else {
                SetErrorText("Restore Data Not Found");
            }
        }
        else {
            SetErrorText("Restore Failed");
        }
    }

    void SetSaveEnabled() {
        Save.GetComponent<Button>().interactable = !StateManager.Instance.player.Locked;
    }

    void DisableButtons(bool disable) {
        Save.GetComponent<Button>().interactable = !disable;
        Restore.GetComponent<Button>().interactable = !disable;
    }

    async Task CloudStore() {
        DisableButtons(true);
        CloudSaveResponse response = await HttpClientController.Instance.CloudSave();
        DisableButtons(false);
        // This check uses the lock state from before the save. The second call, after Locked
        // becomes true, disables Save. For example, a returned key K sets SaveCode to K, and
        // InitForm then shows K.
        SetSaveEnabled();
        if (response != null)
        {
            StateManager.Instance.player.Locked = true;
            StateManager.Instance.player.SaveCode = response.RestoreKey;
            SetSaveEnabled();
            MainScreenController.Instance.SetLocked();
            InitForm();
            StateManager.Instance.dataManager.PlayerData.SaveData();
            SetMessageText("Save Complete");
        }
        else 
        {
            SetErrorText("Cloud Save Failed");
        }
    }
}
