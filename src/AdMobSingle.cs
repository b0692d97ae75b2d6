/*
 * Handles the last-chance rewarded video in the same flag-then-Update way as the menu ad. Start
 * only subscribes, because AdMobUtilities.Awake already requests this video. On close, a reward
 * grants RewardLastChance coins, sets lastChanced and calls stateManager.payAndLastChanceRun.
 * Otherwise it clears lastChanced and calls lastChanceAborted. Either way it then requests a fresh
 * last-chance ad.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AdMobSingle : MonoBehaviour
{
    public StateManager stateManager;
    public Text mText;

    bool eventFired;

    bool adClosed;
    bool adRewarded;
    bool adLoaded;
    bool adClicked;

    public GameObject NoInternetToastPrefab;
    public GameObject MyCanvas;

    public bool firstTime = true;

    private void Start()
    {
        setHandlers();       
    }

    private void Update()
    {
        // everything will be handled on main thread instead of async handler
        if (adClosed)
        {
            // A close with adRewarded set counts as success. Any other close counts as an abort.
            if (adRewarded)
            {
                OnAdRewarded();
            }
            else
            { OnAdCanceled(); }
            OnAdClosed();
        }
    }

    public void OnAdLeavingApplication()
    {
        adClicked = false;
        GameManager.gameManager.gotCoins(AdMobUtilities.RewardLastChance);
        AdMobUtilities.adMob.lastChanced = true;
        stateManager.payAndLastChanceRun();
    }

    public void OnAdRewarded()
    {
        adRewarded = false;
        // Coins are credited before payAndLastChanceRun is called on the state manager.
        GameManager.gameManager.gotCoins(AdMobUtilities.RewardLastChance);
        AdMobUtilities.adMob.lastChanced = true;
        stateManager.payAndLastChanceRun();
    }

    public void OnAdClosed()
    {
        adClosed = false;

        // RequestLastChance resets lastchanceEventHandlerSet, so the setHandlers call right after
        // it subscribes this component again.
        AdMobUtilities.adMob.RequestLastChance();
        setHandlers();
    }

    public void OnAdCanceled()
    {
        AdMobUtilities.adMob.lastChanced = false;
        stateManager.lastChanceAborted();
    }

    public void HandleLastChanceClosed(object sender, EventArgs args)
    {
        eventFired = true;
        adClosed = true;
    }

    public void HandleLastChanceRewarded(object sender, Reward args)
    {
        eventFired = true;
        adRewarded = true;
    }

    public void HandleLastChanceFailed(object sender, EventArgs args)
    {
        eventFired = true;
        // adLoaded is what showAd checks to decide whether to show the no-internet toast.
        adLoaded = false;
    }

    public void HandleLastChanceLoaded(object sender, EventArgs args)
    {
        eventFired = true;
        adLoaded = true;
    }

    public void HandleAdLeavingApplication(object sender, EventArgs args)
    {
        eventFired = true;
        adClicked = true;
    }

    private void setHandlers()
    {
        // The flag on the singleton stops a second subscription until the next RequestLastChance
        // clears it.
        if (!AdMobUtilities.adMob.lastchanceEventHandlerSet)
        {
            AdMobUtilities.adMob.lastchanceVideo.OnAdRewarded += this.HandleLastChanceRewarded;
            AdMobUtilities.adMob.lastchanceVideo.OnAdClosed += this.HandleLastChanceClosed;
            AdMobUtilities.adMob.lastchanceVideo.OnAdLoaded += this.HandleLastChanceLoaded;
            AdMobUtilities.adMob.lastchanceVideo.OnAdFailedToLoad += this.HandleLastChanceFailed;
            AdMobUtilities.adMob.lastchanceEventHandlerSet = true;
        }
    }

    public void showAd()
    {
        // stateManager.showAd is always called. The toast is shown in addition when no successful
        // load has been recorded.
        stateManager.showAd();
        if (!adLoaded)
        {
            showToast();
        }
    }

    private void showToast()
    {
        Instantiate(NoInternetToastPrefab, MyCanvas.transform);
    }

}
