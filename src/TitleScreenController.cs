/*
 * Title screen that starts the title music loop half a second after Start, moves to StartScreen on
 * the "continue" action, and unsubscribes when destroyed.
 */
using Assets.Utils;
using Memory.DataManagers;
using Memory.Models;
using UnityEngine;
using UnityEngine.UI;

public class TitleScreenController : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        StateManager.Instance.ActionFired += Instance_ActionFired;
        // Invoke looks StartMusicLoop up by name once the delay passes, so this string must match
        // the method name exactly.
        Invoke("StartMusicLoop", .5f);
    }

    private void StartMusicLoop()
    {
        SoundController.Instance.PlayLoop(SoundLoops.Title, true);
    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        if (e.Action == "continue")
        {
            MasterGameController.Instance.ChangeScene("StartScreen");
        }
    }

    private void OnDestroy()
    {
        StateManager.Instance.ActionFired -= Instance_ActionFired;
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
