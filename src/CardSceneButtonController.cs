/*
 * A button that starts non-interactable. The cards scene enables it once a selected card allows
 * its action.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.BaseClasses;
using Assets.Utils;

public class CardSceneButtonController : ButtonController
{

    private void Awake()
    {
        button.interactable = false;
    }

    private void Update()
    {

    }
}
