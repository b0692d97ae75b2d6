/*
 * Keeps one AdMobUtilities instance in the static adMob and holds the last-chance video, the menu
 * video and the after-match interstitial. Awake starts loading the last-chance video and the
 * interstitial when they are missing or not loaded. Each Request method resets the matching
 * handler flag, and the owning component uses that flag to subscribe its handlers again. The show
 * methods load if needed, call Show and then issue a new request.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// To be attached to a GameObject in a scene that is loaded since the starting Menu.
/// Make it into a singleton instance that holds all the businesslogic required to show ads from any other scene that is accessible by user after that first scene
/// </summary>
public class AdMobUtilities : MonoBehaviour
{
    // real id
    static string LAST_CHANCE_ANDROID_UNIT_ID = "YOUR_LAST_CHANCE_AD_UNIT_ID";
    static string AFTER_MATCH_ANDROID_UNIT_ID = "YOUR_AFTER_MATCH_AD_UNIT_ID";
    static string MENU_REWARD_ANDROID_UNIT_ID = "YOUR_MENU_REWARD_AD_UNIT_ID";

    static string LAST_CHANCE_IOS_UNIT_ID = "unused";
    static string MENU_REWARD_IOS_UNIT_ID = "unused";
    static string AFTER_MATCH_IOS_UNIT_ID = "unused";

    // future-use scheme
    public static int RewardLastChance = 30;
    public static int RewardMenu = 30;
    /// <summary>
    /// This is copied from RewardLastChance when the type initializes, so changing RewardLastChance
    /// later does not change CostLastChance.
    /// </summary>
    public static int CostLastChance = RewardLastChance;

    /// <summary>
    /// Set by the first Awake. AdMobMenu and AdMobSingle reach the ads through it.
    /// </summary>
    public static AdMobUtilities adMob = null;

    public RewardBasedVideoAd lastchanceVideo;
    public RewardBasedVideoAd rewardBasedVideoMenu;
    public InterstitialAd afterMatchInterstitial;

    /// <summary>
    /// Read by the setHandlers of AdMobSingle and AdMobMenu. The Request methods set them back to
    /// false.
    /// </summary>
    [HideInInspector] public bool lastchanceEventHandlerSet = false;
    [HideInInspector] public bool rewardMenuEventHandlerSet = false;
    [HideInInspector] public bool afterMatchInterstitialHandlerSet = false;


    /// <summary>
    /// Set true by AdMobSingle on a rewarded close and false on a canceled one.
    /// </summary>
    [HideInInspector] public bool lastChanced = false;


    [HideInInspector] public string menuUnitID;

    private void Awake()
    {
        // singleton pattern here
        if (adMob == null)
        {   adMob = this; }

        else if (adMob != this)
        {
            // A later instance destroys its own GameObject, so adMob keeps pointing at the first
            // one.
            Destroy(gameObject);
        }

        // request lastChance video right here to save some time
        if (lastchanceVideo == null || !lastchanceVideo.IsLoaded())
        {
            // On a first run lastchanceVideo is null, so a request is always made here.
            RequestLastChance();
        }

        if (afterMatchInterstitial == null || !afterMatchInterstitial.IsLoaded())
        {
            RequestAfterMatchInterstitial();
        }
    }


    public AdRequest RequestMenuReward()
    {
        // Stored so that loadMenuRewardAd, which only receives the request, knows which unit to
        // load.
        menuUnitID = MENU_REWARD_ANDROID_UNIT_ID;

        rewardBasedVideoMenu = RewardBasedVideoAd.Instance;
        
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3").Build();

        rewardMenuEventHandlerSet = false;

        return request;
    }

    public void loadMenuRewardAd(AdRequest request)
    {
        // RequestMenuReward must have run first, because it sets rewardBasedVideoMenu and
        // menuUnitID.
        rewardBasedVideoMenu.LoadAd(request, menuUnitID);
    }

    public void showMenuRewardAd()
    {
        if (!rewardBasedVideoMenu.IsLoaded())
        {
            // The load is only started, and Show follows right away.
            loadMenuRewardAd(RequestMenuReward());
        }
        rewardBasedVideoMenu.Show();
        // The returned request is discarded. This call only reassigns the video and unit id and
        // clears rewardMenuEventHandlerSet.
        RequestMenuReward();
    }

    public void RequestLastChance()
    {
        string unitID = LAST_CHANCE_ANDROID_UNIT_ID;
        // Both reward fields take RewardBasedVideoAd.Instance.
        lastchanceVideo = RewardBasedVideoAd.Instance;

        // just for test
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3").Build();

        lastchanceEventHandlerSet = false;

        // Load the rewarded video ad.
        lastchanceVideo.LoadAd(request, unitID);
    }

    public void showLastChanceAd()
    {
        if (!lastchanceVideo.IsLoaded())
        {
            RequestLastChance();
        }
        lastchanceVideo.Show();
        // Unlike the menu path, RequestLastChance also loads, so a new ad starts loading right
        // after Show.
        RequestLastChance();
    }

    public void RequestAfterMatchInterstitial()
    {
        string unitID = AFTER_MATCH_ANDROID_UNIT_ID;
        // Creates a new interstitial object on every call.
        afterMatchInterstitial = new InterstitialAd(unitID);

        // just for test
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3").Build();

        
        // The close handler is subscribed only while afterMatchInterstitialHandlerSet is false.
        if (!afterMatchInterstitialHandlerSet)
        {
            afterMatchInterstitial.OnAdClosed += this.HandleAfterMatchInterstitialClosed;
            afterMatchInterstitialHandlerSet = true;
        }



        // Load the interstitial ad.
        afterMatchInterstitial.LoadAd(request);
    }

    public void showAfterMatchInterstitial()
    {
        // Nothing is shown, and nothing reloads, when the ad has not loaded.
        if (afterMatchInterstitial.IsLoaded())
        {
            afterMatchInterstitial.Show();
        }
    }

    private void HandleAfterMatchInterstitialClosed(object sender, EventArgs args)
    {
    }
}
