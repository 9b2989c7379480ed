/*
 * Runs the results screen: it shows the complete or fail panel from the static flag set during
 * play, records progress on a win and plays one full-screen ad. Start requests an AdMob
 * interstitial using the id main_UI stored statically, and OnDestroy releases it. unlock raises
 * the saved highest level for the current mode. After level 5 it also raises the highest mode and
 * sets two character flags that AdManager reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class level_end : MonoBehaviour
{
    public GameObject level_complete;
    public GameObject level_fail;
    private InterstitialAd interstitial;
    // Use this for initialization

    int sl, sm, hl, hm;
    void Start()
    {
        // main_UI.InterstitialId is a static assigned in main_UI.Start, so it holds a value here
        // only after the main menu has run in this session.
        interstitial = new InterstitialAd(main_UI.InterstitialId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        if (n_level_handeling.level_handeling.is_complete)
        {
            level_complete.SetActive(true);
            level_fail.SetActive(false);
            unlock();
        }
        else
        {
            level_complete.SetActive(false);
            level_fail.SetActive(true);
        }
        // Ads are tried in a fixed order: the Unity video if ready, then the interstitial if its
        // load has finished, then Chartboost.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        interstitial.Destroy();
    }
    public void next()
    {
        // isFromNext makes main_UI open straight into level selection and refresh its buttons.
        main_UI.isFromNext = true;
        SceneManager.LoadScene("main_menu");
    }
    public void retry()
    {
        SceneManager.LoadScene("Game");
    }
    public void menu()
    {
        SceneManager.LoadScene("main_menu");
    }


    public void unlock()
    {
        sl = PlayerPrefs.GetInt("SelectLevel"); // Current level
        sm = PlayerPrefs.GetInt("SelectMode");



        if (PlayerPrefs.GetInt("SelectMode") == 1)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM1"); // Highest level
            // Progress only moves forward: with a stored highest of 2, finishing level 3 stores 3,
            // while replaying level 2 stores nothing. Level 5 never writes this key and is handled
            // below instead.
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM1", sl);
            }
        }



        else if (PlayerPrefs.GetInt("SelectMode") == 2)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM2"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM2", sl);
            }
        }

        else if (PlayerPrefs.GetInt("SelectMode") == 3)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM3"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM3", sl);
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 4)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM4"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM4", sl);
            }
        }

        else if (PlayerPrefs.GetInt("SelectMode") == 5)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM5"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM5", sl);
            }
        }


        else if (PlayerPrefs.GetInt("SelectMode") == 6)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM6"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM6", sl);
            }
        }

        else if (PlayerPrefs.GetInt("SelectMode") == 7)
        {

            hl = PlayerPrefs.GetInt("HighestLevelM7"); // Highest level
            if (sl >= hl + 1 && sl != 5)
            {
                PlayerPrefs.SetInt("HighestLevelM7", sl);
            }
        }

        // Finishing level 5 raises HighestMode the same way, for example from 1 to 2 after mode 2.
        // Modes 2 and 4 also set UnlockChar1 and UnlockChar2.
        if (sl == 5)
        {
            hm = PlayerPrefs.GetInt("HighestMode"); // Highest mode
            if (sm >= hm + 1)
            {
                PlayerPrefs.SetInt("HighestMode", sm);
            }
            if (sm==2)
            {
                PlayerPrefs.SetInt("UnlockChar1", 1);
            }
            else if(sm==4)
            {
                PlayerPrefs.SetInt("UnlockChar2", 1);
            }
        }
    }
}
