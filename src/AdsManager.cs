using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Static entry points work through the one instance set in Awake, and they fail if no AdsManager
/// has woken.
/// </summary>
public class AdsManager : MonoBehaviour
{
    #region Public Methods
    public static bool isFirstInterstitialAdShown { get; private set; }

    // This flag is a more lenient check on whether an interstitial ad is currently being shown.
    public static bool isInterstitialAdOn { get; private set; }

    // An Ad will show when the number of Games played reaches a certain number.
    // This property is used for adjusting (multiplying) this number.
    // Its primary use is for restarts to allow adjusting the frequency of ads.
    public static int numGamesAdMultiplier
    {
        // This returns 1 when nothing is stored, giving the plain threshold of 5 games.
        get { return PlayerPrefs.GetInt(PREF_NUM_GAMES_AD_MULTIPLIER, 1); }
        set { PlayerPrefs.SetInt(PREF_NUM_GAMES_AD_MULTIPLIER, value); }
    }

    // We want this to be as public as possible, so there is no need to waste time getting the instance.
    public static void RemoveAds()
    {
        if (instance == null)
        {
            // Destory won't be called and the references will be lost
            return;
        }

        ToggleBannerAd(false);

        if (_interstitialAd != null) _interstitialAd.Destroy();
        if (_bannerView != null) _bannerView.Destroy();
    }

    public static void ToggleBannerAd(bool isShown = true)
    {
        if (instance.debugMode) Debug.Log(String.Format("AdsManager:ToggleBannerAd({0})", isShown));

        if (!isShown)
        {
            if (_bannerView != null) _bannerView.Destroy();
            // Clearing the flag lets a later call build a new banner.
            _isBannerAdOn = false;
            return;
        }

        // The flag stops a second BannerView from being created over one already on screen.
        if (!isBannerAdEnabled || _isBannerAdOn) return;

        // ...to see what units can do with banners, check out the AdMob site: https://developers.google.com/admob/unity/banner
        _bannerView = new BannerView(BANNER_AD_ID, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        _bannerView.LoadAd(request);

        _isBannerAdOn = true;

        if (instance.debugMode) Debug.Log("AdsManager:ToggleBannerAd - Ad is on");
    }

    public static void ShowInterstitialAd(bool isForced = false)
    {
        if (!isInterstitialAdEnabled) return;

        if (instance.debugMode)
        {
            Debug.Log(String.Format(
                "AdsManager:ShowInterstitialAd - _interstitialAdCounter={0}, NUM_GAMES_SHOW_INTERSTITIAL_AD*numGamesAdMultiplier={1}",
                _interstitialAdCounter, NUM_GAMES_SHOW_INTERSTITIAL_AD*numGamesAdMultiplier));
        }

        // The threshold is 5 games times the stored multiplier, so a multiplier of 2 needs 10
        // counted games unless forced.
        if (!isForced && _interstitialAdCounter < NUM_GAMES_SHOW_INTERSTITIAL_AD*numGamesAdMultiplier) return;

        // This way we won't let an Ad loaded be shown on game starts. It wont show as it's too eary yet.
        if (!_isCurrentInterstitialAdLoaded || _interstitialAd == null) return;

        // These flags are set before the delay, so callers see the ad as on during the 0.2 second
        // wait.
        isInterstitialAdOn = true;
        isFirstInterstitialAdShown = true;

        instance.StartCoroutine(instance.ShowInterstitialAdCoroutine());
    }

    IEnumerator ShowInterstitialAdCoroutine()
    {
        yield return new WaitForSeconds(SECONDS_INTERSTITIAL_AD_DELAY);

        _interstitialAd.Show();
        _isCurrentInterstitialAdLoaded = false;
        // Resetting to zero makes the next IncrementInterstitialAdCounter request a fresh ad, and
        // clearing the loaded flag keeps this one from showing twice.
        _interstitialAdCounter = 0;

        if (debugMode) Debug.Log("AdsManager:ShowInterstitialAdCoroutine - Interstitial Ad should be showing now!");
    }

    public static void IncrementInterstitialAdCounter()
    {
        if (!isInterstitialAdEnabled) return;

        if (instance.debugMode) Debug.Log("AdsManager:UpdateInterstitialCounter - interstitialCounter=" + _interstitialAdCounter);

        // A load happens on the first count after launch or after a show, and also whenever no ad
        // object exists; the count still rises afterwards.
        if (_interstitialAdCounter == 0 || _interstitialAd == null)
        {
            // Initial request (no Ad showing yet, nothing was loaded)
            LoadInterstitialAd();
        }

        _interstitialAdCounter++;
    }

    public static void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        if (instance.debugMode) Debug.Log("AdsManager:HandleInterstitialLoaded - event received");

        _isCurrentInterstitialAdLoaded = true;
    }

    public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (instance.debugMode) Debug.Log("AdsManager:HandleInterstitialFailedToLoad - event received with message: " + args.Message);

        _isCurrentInterstitialAdLoaded = false; // We change this to false - if the previous Ad is loaded, we don't want to show it. It's time expired.
    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
        if (instance.debugMode) Debug.Log("AdsManager:HandleInterstitialLoaded - event received");
        isInterstitialAdOn = true;
    }

    public static void HandleInterstitialClosed(object sender, EventArgs args)
    {
        if (instance.debugMode) Debug.Log("AdsManager:HandleInterstitialLoaded - event received");

        isInterstitialAdOn = false;
    }
    #endregion

    #region MonoBehaviour
    void Awake()
    {
        // Awake runs before any Start, so instance is set before the static calls made from Start.
        instance = this;
    }

	public void Start()
    {
        if (instance.debugMode) Debug.Log(String.Format("AdsManager:Start - isBannerAdEnabled={0}, isInterstitialAdEnabled={1}",
            isBannerAdEnabled, isInterstitialAdEnabled));

        // With BANNER_AD_ENABLED false, this returns before any banner is created.
        ToggleBannerAd();
        // This counts the launch itself and starts the first interstitial load.
        IncrementInterstitialAdCounter();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Each call replaces the previous ad object, and handlers are attached before LoadAd so the
    /// loaded and failed events reach them.
    /// </summary>
    private static void LoadInterstitialAd()
    {
        if (!isInterstitialAdEnabled) return;

        if (instance.debugMode) Debug.Log("AdsManager:LoadInterstitialAd()");

        // Release the previous ad before making the next.
        if (_interstitialAd != null) _interstitialAd.Destroy();

        // Initialize an InterstitialAd.
        _interstitialAd = new InterstitialAd(INTERSTITIAL_AD_ID);

        // Register for ad events.
        _interstitialAd.AdOpened += HandleAdOpened;
        _interstitialAd.AdClosed += HandleInterstitialClosed;


        /*
        * The ad was failed to load because:
        * - Not ready or
        * - You have requested an interstitial an interstitial ad too soon after the last interstitial ad was shown
        * - The ad (empty) was already shown: you need to load the next ad (more info on docs)
        */
        _interstitialAd.AdFailedToLoad += HandleInterstitialFailedToLoad;


        // The ad was loaded successfully.
        _interstitialAd.AdLoaded += HandleInterstitialLoaded;

        // Load the interstitial with the request.
        _interstitialAd.LoadAd(new AdRequest.Builder().Build());
    }
    #endregion

    #region Variables
    public bool debugMode; // We want this public since we want to be able to change it even outside of the app (editor)

    public const bool ENABLED = true;
    const bool INTERSTITIAL_AD_ENABLED = true; // For editor debugging
    const bool BANNER_AD_ENABLED = false; // Disabled the ad banner for now
    const int NUM_GAMES_SHOW_INTERSTITIAL_AD = 5;
    const float SECONDS_INTERSTITIAL_AD_DELAY = 0.2f; // A delay is more on the safe side (for user experience and for the AdSense)

    const string BANNER_AD_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    const string INTERSTITIAL_AD_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    const string PREF_NUM_GAMES_AD_MULTIPLIER = "NumGamesAdMultiplier"; // In PlayerPrefs

    private static InterstitialAd _interstitialAd;
    private static BannerView _bannerView;
    private static bool _isCurrentInterstitialAdLoaded; // We keep this as static to make sure that we never try to show a non-loaded ad
    private static bool _isBannerAdOn;
    /// <summary>
    /// Being static and not stored, this count starts again at zero on every launch.
    /// </summary>
    private static int _interstitialAdCounter;

    // It seems we need a static instance because everything of this MonoBehaviour is in a static context
    // (some methods are static, and more importantly, the delegate methods are static)
    private static AdsManager instance = null;
    #endregion

    #region Computed Variables
    static bool isBannerAdEnabled
    {
        get { return BANNER_AD_ENABLED; }
    }

    static bool isInterstitialAdEnabled
    {
        get { return INTERSTITIAL_AD_ENABLED; }
    }
    #endregion
}
