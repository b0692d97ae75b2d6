/*
 * Drives the menu's rewarded video through the AdMobUtilities singleton. The SDK handlers only
 * raise flags, and Update acts on them. When an ad closes after a reward, Update credits
 * RewardMenu coins, saves them, refreshes CoinsText, records the watch with GameControl and tells
 * AdButtonManager. After any close, OnAdClosed marks SynchAd not ready and requests and loads the
 * next ad. A finished load reaches synchronizeAd.setReady through Update.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class AdMobMenu : MonoBehaviour
{
    public Text CoinsText;
    public AdButtonManager manager;
    public SynchAd synchronizeAd;

    public GameObject NoInternetToastPrefab;
    public GameObject MyCanvas;

    bool eventFired;

    bool adClosed;
    bool adRewarded;
    bool adLoaded;
    bool adClicked;
    int adImpressions;

    private bool firstTime = true;

    private void Start()
    {
        // RequestMenuReward clears rewardMenuEventHandlerSet, so setHandlers must come after it to
        // subscribe this component to the video it just fetched.
        AdRequest request = AdMobUtilities.adMob.RequestMenuReward();
        setHandlers();
        AdMobUtilities.adMob.loadMenuRewardAd(request);
    }

    private void Update()
    {
        // everything will be handled on main thread instead of async handler
        if (adClosed)
        {
            // The reward is paid before OnAdClosed starts the next load. A close without a reward
            // goes to OnAdCanceled.
            if (adRewarded)
            {
                OnAdRewarded();
            }
            else
            { OnAdCanceled(); }
            OnAdClosed();
        }

        if (adLoaded)
        {
            // The flag is cleared first, so setReady runs once per load.
            adLoaded = false;
            synchronizeAd.setReady();
        }
    }

    public void OnAdLeavingApplication()
    {
        adClicked = false;
        GameControl.control.coins += AdMobUtilities.RewardMenu;
        GameControl.control.SaveCoinData();
        CoinsText.text = GameControl.control.coins.ToString();
        // This has to run before notifyImpression, because that method reads menuAdImpressions to
        // decide whether to disable the button.
        GameControl.control.adWatched(AdButtonManager.MAX_ADS_PER_INTERVAL);
        manager.notifyImpression();
    }

    public void OnAdRewarded()
    {
        adRewarded = false;
        // Clearing adRewarded here means the next ad's close counts as unrewarded unless a new
        // reward event arrives.
        GameControl.control.coins += AdMobUtilities.RewardMenu;
        GameControl.control.SaveCoinData();
        CoinsText.text = GameControl.control.coins.ToString();
        GameControl.control.adWatched(AdButtonManager.MAX_ADS_PER_INTERVAL);
        manager.notifyImpression();
    }

    public void OnAdCanceled()
    {
    }

    public void OnAdClosed()
    {
        adClosed = false;  

        // The ad stays not ready until HandleAdLoaded sets adLoaded and Update calls setReady.
        synchronizeAd.setNotReady();
        AdRequest request = AdMobUtilities.adMob.RequestMenuReward();
        setHandlers();
        AdMobUtilities.adMob.loadMenuRewardAd(request);

        
    }
   



    /// <summary>
    /// Runs on the thread the SDK raises it on. It only sets flags, so that Update does the work.
    /// </summary>
    public void HandleAdClosed(object sender, EventArgs args)
    {
        eventFired = true;
        adClosed = true;
    }

    public void HandleAdFailed(object sender, EventArgs args)
    {
        eventFired = true;
        adLoaded = false;

        synchronizeAd.setNotReady();
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        eventFired = true;
        adLoaded = true;
    }

    public void HandleAdRewarded(object sender, Reward args)
    {
        eventFired = true;
        adRewarded = true;
    }

    public void HandleAdLeavingApplication(object sender, EventArgs args)
    {
        eventFired = true;
        adClicked = true;
    }







    /// <summary>
    /// The guard flag lives on the singleton and is reset by RequestMenuReward, so subscription
    /// happens at most once per request.
    /// </summary>
    private void setHandlers()
    {
        if (!AdMobUtilities.adMob.rewardMenuEventHandlerSet)
        {
            AdMobUtilities.adMob.rewardBasedVideoMenu.OnAdRewarded += this.HandleAdRewarded;
            AdMobUtilities.adMob.rewardBasedVideoMenu.OnAdClosed += this.HandleAdClosed;
            AdMobUtilities.adMob.rewardBasedVideoMenu.OnAdLoaded += this.HandleAdLoaded;
            AdMobUtilities.adMob.rewardBasedVideoMenu.OnAdFailedToLoad += this.HandleAdFailed;
            AdMobUtilities.adMob.rewardMenuEventHandlerSet = true;
        }
    }

    /// <summary>
    /// AdMobUtilities loads first if no ad is loaded, then shows.
    /// </summary>
    public void showAd()
    {
        AdMobUtilities.adMob.showMenuRewardAd();
    }

    private void showToast()
    {
        Instantiate(NoInternetToastPrefab, MyCanvas.transform);
    }
}
