using Assets.Scripts.BaseClasses;
using Assets.Utils;

public class HelpButtonController : ButtonController
{
    protected override void MouseDown()
    {
        // The help panel opens before the base press handling runs.
        StateManager.Instance.canvasController.ShowHelp(true);
        base.MouseDown();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
