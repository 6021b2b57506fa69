using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// One banner at the bottom, one interstitial for leaving a screen and one for dying. Each is created and loaded on
/// first use and loaded again after it is shown. An interstitial is due when it has loaded and a minute has passed
/// since the time the callers save under LastTime (ticks; none saved means long ago).
/// </summary>
public class Admob {
	private const string BANNER_ID = "banner";
	private const string INTERSTITIAL_ID = "leave";
	private const string INTERSTITIAL_DIE_ID = "die";
	private static IGoogleMobileAdsBannerClient banner;
	private static IGoogleMobileAdsInterstitialClient interstitial, interstitialDie;

	public static void showBanner(){
		getBanner().ShowBannerView();
	}

	public static void hideBanner(){
		getBanner().HideBannerView();
	}

	public static bool isShowInterstitial(){
		return isDue(getInterstitial(ref interstitial, INTERSTITIAL_ID));
	}

	public static void showInterBanner(){
		show(getInterstitial(ref interstitial, INTERSTITIAL_ID));
	}

	public static bool isShowInterstitialDie(){
		return isDue(getInterstitial(ref interstitialDie, INTERSTITIAL_DIE_ID));
	}

	public static void showInterDie(){
		show(getInterstitial(ref interstitialDie, INTERSTITIAL_DIE_ID));
	}

	private static IGoogleMobileAdsBannerClient getBanner(){
		if (banner == null){
			banner = new AdClient();
			banner.CreateBannerView(BANNER_ID, AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest());
		}
		return banner;
	}

	private static IGoogleMobileAdsInterstitialClient getInterstitial(ref IGoogleMobileAdsInterstitialClient ad, string id){
		if (ad == null){
			ad = new AdClient();
			ad.CreateInterstitialAd(id);
			ad.LoadAd(new AdRequest());
		}
		return ad;
	}

	private static bool isDue(IGoogleMobileAdsInterstitialClient ad){
		long last = long.Parse(PlayerPrefs.GetString("LastTime", "0"));
		return ad.IsLoaded() && DateTime.Now.Ticks - last >= TimeSpan.TicksPerMinute;
	}

	private static void show(IGoogleMobileAdsInterstitialClient ad){
		ad.ShowInterstitial();
		ad.LoadAd(new AdRequest());
	}
}
