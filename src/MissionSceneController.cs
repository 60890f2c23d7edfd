using Assets.Utils;
using UnityEngine;

/// <summary>
/// Lists every mission with its progress and reward, one MissionItemController row each.
/// </summary>
public class MissionSceneController : MonoBehaviour
{
    public GameObject ScrollWindow;

    public static MissionSceneController Instance { get; set; }

    /// <summary>
    /// Rebuilds the rows, so a collected reward shows at once.
    /// </summary>
    public void SetMissions()
    {
        ScrollWindow.GetComponent<ScrollWindowController>().LoadItems(StateManager.Instance.dataManager.MissionData.Data);
    }

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        SetMissions();
    }
}
