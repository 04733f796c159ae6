using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Only CreateInterstitialAd takes the ad unit id. IsLoaded reports whether a loaded ad is
    /// ready for ShowInterstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad on the interstitial.
        void LoadAd(AdRequest request);

        // Returns a boolean indicating whether an ad has loaded on this
        // interstitial.
        bool IsLoaded();

        // Displays the interstitial on the screen.
        void ShowInterstitial();

        // Destroys the interstitial
        void DestroyInterstitial();

        // Sets callback parameters for in-app purchases.
        void SetInAppPurchaseParams(IInAppPurchaseListener listener,
            string androidPublicKey);
    }

    /// <summary>
    /// Internal callbacks for in-app purchases: one answers a sku check, the other reports the
    /// finished purchase result.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}
