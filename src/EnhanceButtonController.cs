/*
 * Passes a click to the enhance screen, which then asks for confirmation.
 */
using Assets.Scripts.BaseClasses;
using Assets.Utils;

public class EnhanceButtonController : ButtonController
{
    protected override void MouseDown()
    {
        EnhanceScreenController.Instance.Enhance();
    }

    void Update()
    {

    }
}
