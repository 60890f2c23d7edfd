/*
 * Game-wide controller whose first instance survives scene loads; any later copy destroys itself.
 * Awake places the data manager and the loaded player on the state manager and collects log
 * messages for debugging. It keeps a stack of visited scene names that ChangeScene pushes and
 * ReturnToPrevScene pops. It also handles the exit action and the escape key.
 */
using Assets.Data;
using Assets.Scripts.Data;
using Assets.Scripts.Utils;
using Assets.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MasterGameController : MonoBehaviour
{
    public static MasterGameController Instance { get; set; }
    private MasterDataManager dataManager = new MasterDataManager();
    private DeckManager deckManager = DeckManager.Instance;
    private List<string> Scenes = new List<string>();

    void Awake()
    {
        // A later copy destroys itself before subscribing to any event, so the handlers stay
        // registered once.
        if (Instance != null)
        {
            GameObject.Destroy(gameObject);
            return;
        }

        Application.logMessageReceived += Application_logMessageReceived;
        StateManager.Instance.ActionFired += Instance_ActionFired;
        Screen.SetResolution(Constants.RESOLUTION_WIDTH, Constants.RESOLUTION_HEIGHT, true);

        Instance = this;
        // The data manager is placed on the state manager before the player is loaded, daily
        // resets run and missions are checked.
        StateManager.Instance.dataManager = dataManager;
        deckManager.LoadImages();
        StateManager.Instance.player = dataManager.PlayerData.GetPlayer();
        dataManager.PlayerData.ResetDailies();
        dataManager.PlayerData.CheckMissions();

        DontDestroyOnLoad(gameObject);
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        switch(e.Action)
        {
            case "exit":
                Application.Quit();
                break;
        }
    }

    private void Application_logMessageReceived(string condition, string stackTrace, LogType type)
    {
        if (!StateManager.Instance.EnableDebug)
        {
            return;
        }

        // With debugging on, plain logs keep their stack trace, and so do exceptions once a canvas
        // controller exists; all other entries keep only the message.
        if (type == LogType.Log || (type == LogType.Exception && StateManager.Instance.canvasController != null))
        {
            StateManager.Instance.LogMessages.Add($"{condition}{System.Environment.NewLine}{stackTrace}");
        }
        else
        {
            StateManager.Instance.LogMessages.Add($"{condition}");
        }
    }

    public async Task DoBackup()
    {
        try
        {
            // lastBackup changes only when CloudBackup reports success; any exception is logged
            // instead of rethrown.
            if (await HttpClientController.Instance.CloudBackup())
            {
                StateManager.Instance.player.lastBackup = DateTime.Now;
            }
        }
        catch(Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    public void ChangeScene(string newScene, Dictionary<string, object> filters = null)
    {
        // The current scene name is pushed before loading, and a null filters argument becomes an
        // empty dictionary.
        Scenes.Add(SceneManager.GetActiveScene().name);

        if (filters == null)
        {
            StateManager.Instance.Filters = new Dictionary<string, object>();
        }
        else
        {
            StateManager.Instance.Filters = filters;
        }

        SceneManager.LoadScene(newScene);
    }
    
    public void ReturnToPrevScene()
    {
        // At StartScreen the player is asked whether to exit, and confirming fires the exit action
        // handled above. With no history, any other scene falls back to StartScreen.
        if (!Scenes.Any() || SceneManager.GetActiveScene().name == "StartScreen")
        {
            if (SceneManager.GetActiveScene().name == "StartScreen")
            {
                StateManager.Instance.canvasController.ShowConfirmPanel("Do you want to exit the game?", true, "exit", "exitcancel");
            }
            else
            {
                SceneManager.LoadScene("StartScreen");
            }

            return;
        }

        // Otherwise the most recent scene is popped and loaded, with filters cleared.
        StateManager.Instance.Filters = new Dictionary<string, object>();
        int index = Scenes.Count - 1;
        string last = Scenes[index];
        Scenes.RemoveAt(index);
        SceneManager.LoadScene(last);
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            // Escape goes back everywhere except the GamePlay scene.
            if (SceneManager.GetActiveScene().name != "GamePlay")
            {
                ReturnToPrevScene();
            }
        }
    }
}
