// Stand-in for the Google Mobile Ads plug-in and its ad service, which can't be had here: the request types, and one
// client for banners and interstitials that keeps their state and prints what would show.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize(320, 50);
		public readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
	}

	public class AdRequest { }
}

namespace GoogleMobileAds {
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		string unit;
		bool shown, loaded;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) => unit = adUnitId;
		public void CreateInterstitialAd(string adUnitId) => unit = adUnitId;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void ShowBannerView() {
			shown = true;
			Console.WriteLine("ad banner shown");
		}
		public void HideBannerView() {
			shown = false;
			Console.WriteLine("ad banner hidden");
		}
		public void DestroyBannerView() => shown = false;
		public void ShowInterstitial() {
			loaded = false;
			Console.WriteLine("ad interstitial " + unit + " shown");
		}
		public void DestroyInterstitial() => loaded = false;
	}
}
