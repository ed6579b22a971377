// Stand-in for the Google Mobile Ads plug-in (not the plug-in): no ad is fetched or shown; an ad
// keeps whether it is loaded, and what it would do is written to the log.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public void Hide() => UnityEngine.Debug.Log("banner hidden");
	}

	public class InterstitialAd
	{
		bool loaded;
		public bool IsLoaded() => loaded;
		public void LoadAd(AdRequest request) => loaded = true;

		public void Show()
		{
			UnityEngine.Debug.Log("interstitial shown");
			loaded = false;
		}
	}
}
