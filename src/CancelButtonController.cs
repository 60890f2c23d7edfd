/*
 * A button that leaves the current scene: by default it returns to the previous scene, or, when
 * ReturnToHome is set, it goes to "StartScreen".
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.BaseClasses;

public class CancelButtonController : ButtonController
{
    public bool ReturnToHome;

    protected override void MouseDown()
    {
        if (!ReturnToHome)
            MasterGameController.Instance.ReturnToPrevScene();
        else
            MasterGameController.Instance.ChangeScene("StartScreen", null);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
