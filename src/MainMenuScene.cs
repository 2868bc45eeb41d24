/*
 * Runs the main menu: on Android it loads and shows ads at start, and its buttons play, rate, open
 * more games or quit. The play, more games and exit buttons do nothing while the exit dialog is
 * open.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour
{


    
    public GameObject Play;
    public GameObject Exit;
   

    GameObject Rate;
    public GameObject More;

 

    public Camera ControllerCamera;

   
    RaycastHit hit;
    public AudioClip click;
    
    public GameObject exitDailog;

    public GameObject yes;
    public GameObject no;


    void Start()
    {

		
      if (Application.platform == RuntimePlatform.Android)
        {
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,AdmobAd. AdLayout.BOTTOM_CENTER);
			AdmobAd.Instance ().ShowBannerAd();
			AdmobAd.Instance().ShowInterstitialAd();
			AdsTest.InitializeUnityAds(false);
			AdsTest.InitializeAdsColony();
			AdsTest.ResetToggles ();
			AdsTest.InitializeChartboost ();
		 // ads_vid switches between 0 and 1 on each menu start, so the two video ad providers take
		 // turns. At 0 the first coroutine runs and 1 is stored; any other value runs the second
		 // and stores 0.
		 if(PlayerPrefs.GetInt("ads_vid") == 0)
		 {
			StartCoroutine(AdsTest.displayunityads());
			PlayerPrefs.SetInt("ads_vid",1);
           
		 }
		else 
		 {
			StartCoroutine(AdsTest.DisplayColonyAds());
			PlayerPrefs.SetInt("ads_vid",0);
		 }
        }
    }

    void Update()
    {
        
    }
    public  void Playbutton()
    {
        if (exitDailog.activeSelf == false)
        {
            audio.PlayOneShot(click);

            Application.LoadLevel(2);  
        }


    }

    public void ExitbuttonYes()
    {
        audio.PlayOneShot(click);

        Application.Quit();
    }
    public void ExitbuttonNo()
    {
        audio.PlayOneShot(click);
        exitDailog.SetActive(false);
    }

    /// <summary>
    /// Unlike the other store button, rateGame plays its click and opens the store page even while
    /// the exit dialog is showing.
    /// </summary>
    public void rateGame()
    {
        audio.PlayOneShot(click);

        Application.OpenURL("market://details?id=com.example.drivingsim");
    }
    public void moreGames()
    {
        if (exitDailog.activeSelf == false)
        {
            audio.PlayOneShot(click);

            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
    }
   

    public void confomExit()
    {
        // The check stops the click sound from replaying while the dialog is already open.
        if (exitDailog.activeSelf == false)
        {
            audio.PlayOneShot(click);

            exitDailog.SetActive(true);
        }
    }
}
