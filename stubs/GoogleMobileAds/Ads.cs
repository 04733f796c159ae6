// Stand-in for the Google Mobile Ads plug-in: no network, so a load answers at once and a shown ad
// is a printed line. An ad unit id is needed to load.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) { Console.WriteLine("Banner ad at " + position); }
		public void Destroy() { Console.WriteLine("Banner ad removed"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool destroyed;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			if (string.IsNullOrEmpty(adUnitId)) AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
			else AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		// The player closes the ad at once.
		public void Show()
		{
			if (destroyed) return;
			Console.WriteLine("Interstitial ad on screen");
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() { destroyed = true; }
	}
}
