using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Locks the menu reward button and its AdMobMenu once menuAdImpressions reaches
/// MAX_ADS_PER_INTERVAL. Both are unlocked again when ADS_INTERVAL_HOURS have passed since
/// lastMenuAd.
/// </summary>
public class AdButtonManager : MonoBehaviour
{
    public AdMobMenu adMobMenu;
    public Button AdButton;
    public GameObject WaitToast;
    public GameObject canvas;

    public const int MAX_ADS_PER_INTERVAL = 1;
    public const int ADS_INTERVAL_HOURS = 8;

    public static TimeSpan ADS_INTERVAL_TIMESPAN = TimeSpan.FromHours(ADS_INTERVAL_HOURS);

    public Timer timer;

	private void Start ()
    {
        // check whether 8 hours have passed since lastMenuAd
        if(GameControl.control.menuAdImpressions != 0 && TimeManager.compare(TimeManager.getDateTime(), GameControl.control.lastMenuAd, ADS_INTERVAL_HOURS))
        {   GameControl.control.resetMenuImpressions();     }

        // if im still below the max impressions, i can leave cause button is enabled for sure
        if (GameControl.control.menuAdImpressions < MAX_ADS_PER_INTERVAL)
        { return;   }

        // otherwise im not sure if button will remain disabled so...
        disableAdsLogic();
        // Started by name so that StopCoroutine("CheckAdTime") can find it and stop it.
        StartCoroutine("CheckAdTime");
    }

    /// <summary>
    /// Attempts to restart the routine to check the interval
    /// between the moment a new ad is notified and ADS_INTERVAL_HOURS in the future
    /// </summary>
    private void startCheckingTime()
    {
        // Stopping first keeps a single polling loop alive, even when several impressions are
        // notified in a row.
        StopCoroutine("CheckAdTime");
        StartCoroutine("CheckAdTime");
    }

    /// <summary>
    /// Routine to re-enable the Adbutton in the main menu after a ADS_INTERVAL_HOURS amount of time has passed
    /// The check is performed once a second
    /// </summary>
    private IEnumerator CheckAdTime()
    {
        // The time is re-read every second, so the wait follows whatever TimeManager.getDateTime
        // returns on each tick.
        while (!TimeManager.compare(TimeManager.getDateTime(), GameControl.control.lastMenuAd, ADS_INTERVAL_HOURS))
        { yield return new WaitForSeconds(1); }

        // everything has been checked, so i'm ready to show again
        GameControl.control.resetMenuImpressions();
        enableAdsLogic();
        StopCoroutine("CheckAdTime");
    }

    /// <summary>
    /// Notify a reward video has been completed and watched right here. Needed to update logic
    /// </summary>
    public void notifyImpression()
    {
        // While the count is below the limit, the button stays usable and no timer starts.
        if (GameControl.control.menuAdImpressions < MAX_ADS_PER_INTERVAL)
        { return;   }

        disableAdsLogic();
        if(WaitToast != null && canvas != null)
        { showWaitToast();  }

        startCheckingTime();
        return;
    }

    public void enableAdsLogic()
    {
        adMobMenu.enabled = true;
        AdButton.interactable = true;
    }

    public void disableAdsLogic()
    {
        adMobMenu.enabled = false;
        AdButton.interactable = false;
        // The countdown starts at the interval minus TimeManager.getDifference(). A difference of
        // 2h30m starts it at 5:30:00.
        startTimer(ADS_INTERVAL_TIMESPAN.Subtract(TimeManager.getDifference()));       
    }

    private void startTimer(TimeSpan timerInitialization)
    {
        if(timer != null)
        {   timer.startCountDown(timerInitialization.Hours, timerInitialization.Minutes, timerInitialization.Seconds);    }
    }

    private void showWaitToast()
    {
        Instantiate(WaitToast, canvas.transform);
    }
}
