/*
 * Loads the scene named in SceneName through MasterGameController when pressed.
 */
using Assets.Scripts.BaseClasses;

public class MenuButtonController : ButtonController 
{
    public string SceneName;

    protected override void MouseDown()
    {
        MasterGameController.Instance.ChangeScene(SceneName);
    }
}
