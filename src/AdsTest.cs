/*
 * Static helpers that set up several ad SDKs with the IDs held in the static string fields and
 * show their interstitial, audio or video ads. Toggle_ads alternates between two interstitial
 * sources by the parity of the loaded level on Android. It keeps two PlayerPrefs flags, so each
 * source fires at most once until the other one runs or ResetToggles clears both. The two
 * coroutines poll once per frame until their SDK reports an ad ready and then show it, so they
 * have to be run with StartCoroutine from a MonoBehaviour.
 */
using UnityEngine;
using System.Collections;



/// <summary>
/// This script is responsible from calling Ad networks.Initializing Ads network with respective Ad ids.Showing Ads.
/// </summary>
public class AdsTest 
{
	public static string UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";

	public static string LeadboltInterstitialID = "YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID";
	public static string LeadboltAudioAd = "YOUR_LEADBOLT_AUDIO_SECTION_ID";
	public static string LeadboltAlertID ="YOUR_LEADBOLT_ALERT_SECTION_ID";

	public static string AppID = "YOUR_ADCOLONY_APP_ID";
	public static string Appversion = "1.0";
	public static string ZoneID = "YOUR_ADCOLONY_ZONE_ID";

	void Start () {

	}

	public static void ShowAlertAd(){
		AdController.initAdWithSectionId(LeadboltAlertID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	
	/// <summary>
	/// Caches an interstitial at the default location so that a later ShowChatboost call has one
	/// ready to show.
	/// </summary>
	public static void InitializeChartboost()
	{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void ShowChatboost(){
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void InitializeAdsColony()
	{
		AdColony.Configure(Appversion, AppID, new string[]{ ZoneID });
	}

	public static void InitializeUnityAds(bool testmode)
	{
					UnityEngine.Advertisements.Advertisement.Initialize(UnityAdsId,testmode);
	}


	/// <summary>
	/// Zeroing both flags lets the next Toggle_ads call show an ad whatever the parity of the
	/// loaded level.
	/// </summary>
	public static void ResetToggles(){
		PlayerPrefs.SetInt("togle_Leatbolt",0);
		PlayerPrefs.SetInt("togle_Admob",0);

	}

	/// <summary>
	/// Example: on level 4 with togle_Admob at 0, the Admob interstitial loads and the flags become
	/// Admob 1, Leadbolt 0. Another even level then shows nothing until an odd level shows the
	/// Leadbolt ad and flips the flags back.
	/// </summary>
	public static void Toggle_ads(){
		if(Application.platform == RuntimePlatform.Android){
			
			if(Application.loadedLevel % 2 ==0)
			{
				if(PlayerPrefs.GetInt("togle_Admob") == 0){
					AdmobAd.Instance().LoadInterstitialAd(false);
					PlayerPrefs.SetInt("togle_Admob",1);
					PlayerPrefs.SetInt("togle_Leatbolt",0);
					Debug.Log("Admob Called");
				}
			}else{
				if(PlayerPrefs.GetInt("togle_Leatbolt") == 0){
					ShowLeadboltInterstitial();
					PlayerPrefs.SetInt("togle_Leatbolt",1);
					PlayerPrefs.SetInt("togle_Admob",0);
					Debug.Log("LeatBolt Called");
				}
			}
		}
	}
	
	public static void ShowLeadboltInterstitial(){
		AdController.initAdWithSectionId(LeadboltInterstitialID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}
	
	
	public static void ShowLeadboltAudioAD(){
		AdController.initAdWithSectionId(LeadboltAudioAd, AdController.TYPE_AUDIO);
		AdController.loadAudioAd();
	}
	
	/// <summary>
	/// Yields once per frame with no limit on the wait, so the coroutine ends only after an ad has
	/// been shown.
	/// </summary>
	public static IEnumerator displayunityads(){
		while (!UnityEngine.Advertisements.Advertisement.IsReady(null)){
			yield return null;
		}
		UnityEngine.Advertisements.Advertisement.Show(null, null);
	}
	
	public static IEnumerator DisplayColonyAds(){
		while(!AdColony.IsVideoAvailable(ZoneID)){
			yield return null;
		}
		AdColony.ShowVideoAd(ZoneID);
	}
}
