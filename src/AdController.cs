/*
 * Wraps Unity Ads. A single instance, set in Awake, plays the "rewardedVideo" placement and
 * reports the outcome as an action code on StateManager's ActionFired event. The caller's code is
 * stored in adcode when the ad starts and is fired only when the ad finishes. A placement that is
 * not ready, or an ad that fails, fires "adfailed" instead, and a skip fires nothing.
 */
using System;
using Assets.Utils;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdController : MonoBehaviour
{
    public static AdController Instance { get; set; }

    string adcode = String.Empty;
    string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Advertisement.Initialize(gameId);

    }

    public void ShowAd(string AdCode = "")
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // An empty code falls back to "adcomplete", which is the code fired on finish.
            adcode = AdCode.Length > 0 ? AdCode : "adcomplete";

            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            StateManager.Instance.CallActionFired("adfailed");
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                StateManager.Instance.CallActionFired(adcode);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                StateManager.Instance.CallActionFired("adfailed");
                break;
        }
    }
}
