/*
 * Shows a boost button only while the player's chosen boost has expired, and grants one hour of
 * that boost once the matching action code comes back through StateManager's shared ActionFired
 * event. Pressing the button plays a rewarded ad, whose finish fires the code. For players with
 * NoAds it fires the code directly instead. The grant then hides the button and fires
 * "refreshparent".
 */
using Assets.Scripts.BaseClasses;
using Assets.Scripts.Models;
using Assets.Utils;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdBoosterController : ButtonController
{
    public BoostTypeEnum BoostType;

    private string adCode;

    // Use this for initialization
    void Awake()
    {
       
    }

    protected override void Init()
    {
        base.Init();
        // This subscription is paired with the removal in OnDestroy.
        StateManager.Instance.ActionFired += new EventHandler<ActionFiredEventArgs>(Instance_ActionFired);

        var player = StateManager.Instance.player;
        // The button is shown only when the stored boost time is already in the past, so while a
        // boost runs it stays hidden.
        var show = BoostType == BoostTypeEnum.Rewards ? player.rewardBoostTime < DateTime.Now : player.xpBoostTime < DateTime.Now;
        if (show)
        {
            // MouseDown sends this code and the handler matches on it, so the same string links
            // the request to its reward.
            adCode = BoostType == BoostTypeEnum.Rewards ? "adrewards" : "xprewards";

            if (StateManager.Instance.player.NoAds)
            {
                var text = BoostType == BoostTypeEnum.Rewards ? "Press for double rewards" : "Press for double XP";
                gameObject.UpdateText("Text", text);
            }
        }
        gameObject.SetActive(show);
    }

    private void OnDestroy()
    {
        StateManager.Instance.ActionFired -= new EventHandler<ActionFiredEventArgs>(Instance_ActionFired);

    }

    private void Instance_ActionFired(object sender, ActionFiredEventArgs e)
    {
        // Other action codes on the shared event are ignored here.
        if (e.Action == adCode)
        {
            if (BoostType == BoostTypeEnum.Rewards)
                StateManager.Instance.player.rewardBoostTime = DateTime.Now.AddHours(1);
                else
                StateManager.Instance.player.xpBoostTime = DateTime.Now.AddHours(1);

            gameObject.SetActive(false);
            StateManager.Instance.CallActionFired("refreshparent");
        }
    }

    protected override void MouseDown()
    {
        if (!StateManager.Instance.player.NoAds)
            AdController.Instance.ShowAd(adCode);
        else
            StateManager.Instance.CallActionFired(adCode);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
