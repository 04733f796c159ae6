using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Only CreateBannerView takes the ad unit id, size and position, and the later calls act on
    /// that same banner.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner of the given size at the given position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad on the banner view.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        /// Destroy the banner ad.
        void DestroyBannerView();
    }
}
