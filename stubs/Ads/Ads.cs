// Stand-ins for the ad SDKs the game calls: AdMob, Leadbolt, Chartboost, AdColony and Unity Ads.
// No ad service is reached: each call prints one line for what it loads or shows, with the ids it was given.
using UnityEngine;

// AdMob.
public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { BOTTOM_CENTER }

	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Debug.Log("AdMob banner loaded: " + type + " " + layout); }
	public void ShowBannerAd() { Debug.Log("AdMob banner shown"); }
	public void LoadInterstitialAd(bool show) { Debug.Log("AdMob interstitial loaded: " + show); }
	public void ShowInterstitialAd() { Debug.Log("AdMob interstitial shown"); }
}

// Leadbolt.
public class AdController
{
	public const string TYPE_DISPLAY = "display";
	public const string TYPE_AUDIO = "audio";
	static string section, type;

	public static void initAdWithSectionId(string sectionId, string adType) { section = sectionId; type = adType; }
	public static void loadAd() { Debug.Log("Leadbolt " + type + " ad shown: " + section); }
	public static void loadAudioAd() { Debug.Log("Leadbolt audio ad played: " + section); }
}

// AdColony: a zone has a video once Configure was given it.
public class AdColony
{
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
		zones = zoneIds;
		Debug.Log("AdColony configured: " + appId + " " + appVersion + " " + string.Join(",", zoneIds));
	}

	public static bool IsVideoAvailable(string zoneId) { return System.Array.IndexOf(zones, zoneId) >= 0; }
	public static void ShowVideoAd(string zoneId) { Debug.Log("AdColony video shown: " + zoneId); }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString() { return "Default"; }
	}

	public class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost interstitial cached: " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost interstitial shown: " + location); }
	}
}

namespace UnityEngine.Advertisements
{
	// Unity Ads: ready once initialised.
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Debug.Log("Unity Ads initialised: " + appId + " test " + testMode);
		}

		public static bool IsReady(string zoneId) { return initialized; }
		public static void Show(string zoneId, object options) { Debug.Log("Unity Ads video shown: " + (zoneId ?? "default")); }
	}
}
