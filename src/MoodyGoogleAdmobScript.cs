using UnityEngine;
using GoogleMobileAds.Api;

// Holds the banner and the interstitial that every level uses.
public class MoodyGoogleAdmobScript : MonoBehaviour
{
	public static BannerView bannerView = new BannerView();
	public static InterstitialAd interstitialGP = new InterstitialAd();
}
