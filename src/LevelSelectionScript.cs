/*
 * Shows the level-selection screen. It reads the unlocked-level count from preferences, shows lock
 * objects over levels not yet unlocked, and loads the gameplay scene for an unlocked level.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour
{

    public Transform[] Levels;
    RaycastHit hit;

    private int CurrentlevelNumber;
    private int unlocklevel; 

    [HideInInspector]
    public int i;


    public Transform[] locks;

   
    
       
    public GameObject BackButton;

    public AudioClip touch;
    public GameObject Loading;
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AdsTest.ShowAlertAd();
        }
        // A missing or zero "levels" value is set to 1, so the first level is always open.
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlocklevel = PlayerPrefs.GetInt("levels");
        SetLock();
    }

    void Update()
    {
    
    }

 



    public void CheckLevelIslocked(int level)
    {       
        audio.PlayOneShot(touch);
        // Levels are zero-based and unlocklevel counts the open levels: with unlocklevel 2, levels
        // 0 and 1 load. The chosen index is stored with 4 added, then scene 3 is loaded.
        if (level < unlocklevel)
       {
            {
                PlayerPrefs.SetInt("level", level+4);
                PlayerPrefs.Save();
                Loading.SetActive(true);
                Application.LoadLevel(3);
            }
            

        }

    }

    public void SetLock()
    {
               // Example: with 5 locks and unlocklevel 2, locks 2 to 4 are shown and locks 0 and 1
               // stay as the scene set them.
               for(int i =unlocklevel;i<locks.Length;i++)
        {
           
                locks[i].gameObject.SetActive(true);
          
         
        }

    }

    public void selectLevel()
    {
        for (i = 0; i < Levels.Length; i++)
        {
            audio.PlayOneShot(touch);

           CheckLevelIslocked(i);
            break;

        }
       
    }
    public void backButton()
    {
        audio.PlayOneShot(touch);
        Application.LoadLevel(Application.loadedLevel - 1);

    }

}
