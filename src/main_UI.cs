/*
 * Drives the main menu scene: it starts the ad services, restores the music setting, chooses which
 * panel to open first, and switches panels as the player moves through menu, mode, map or story,
 * and level selection. Static flags carry state across scene loads. Other scenes set isFromNext
 * and is_back_from_char_sel to skip the loading screen, and this scene clears each flag once it
 * has read it. level_end reads InterstitialId. Each choice is saved to PlayerPrefs as SelectMode,
 * SelectMap or SelectStory, and level_selection.set_btn is then called so the level buttons match.
 * The Sound key keeps the music choice between runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class main_UI : MonoBehaviour
{

    // Use this for initialization

    public static string InterstitialId;
    public static string BannerId = null;
   

    private BannerView bannerView;
    private InterstitialAd interstitial;


    public GameObject loading_panel, main_menu_panel, mode_selection_pannel, map_selection_pannel, story_selection_pannel, level_selection, exit_panel,sound_on,soundOff;
    public static bool isFromNext;
    int hm;
    public GameObject[] map_btn;
    public static bool is_music;
    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        BannerId = "YOUR_ADMOB_BANNER_ID";
        InterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);

        bannerView = new BannerView(BannerId, AdSize.Banner, AdPosition.TopRight);
        interstitial = new InterstitialAd(InterstitialId);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        interstitial.LoadAd(request);

        // is_music is static and starts false, so the first time this scene starts in a run the
        // music is forced on and Sound is saved as 1; later loads in the same run follow the saved
        // Sound value.
        if (!is_music)
        {
            is_music = true;
            GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
            PlayerPrefs.SetInt("Sound", 1);
            soundOff.SetActive(false);
            sound_on.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
                soundOff.SetActive(true);
                sound_on.SetActive(false);
            }
            else
            {
                GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
                soundOff.SetActive(false);
                sound_on.SetActive(true);
            }
        }

        // WaitForSeconds uses scaled time, so timeScale must be 1 for show_main_menu to wait its
        // three seconds.
        Time.timeScale = 1;
        main_menu_panel.SetActive(false);
        map_selection_pannel.SetActive(false);
        level_selection.SetActive(false);
        mode_selection_pannel.SetActive(false);
        loading_panel.SetActive(false);

        
        // There are three ways in. A fresh start shows the loading panel for three seconds, then
        // the main menu, and tries an ad. A return from character selection opens level selection.
        // A return from the results screen opens level selection and refreshes its buttons. The
        // flag that was used is cleared so the next load starts fresh.
        if (isFromNext==false&&is_back_from_char_sel==false)
        {
            loading_panel.SetActive(true);
            StartCoroutine(show_main_menu());
            showAd();
           
        }
        else if(is_back_from_char_sel==true)
        {
            is_back_from_char_sel = false;
            level_selection.SetActive(true);
        }
        else
        {
            isFromNext = false;
            level_selection.SetActive(true);
            GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
        }

        // HighestMode counts unlocked modes: a value of 2 enables the first two mode buttons, and
        // 0 or a missing key enables none.
        hmode = PlayerPrefs.GetInt("HighestMode");
        for (int i = 0; i < mode_btn.Length; i++)
        {
            mode_btn[i].GetComponent<Button>().interactable = false;
        }
        for (int i = 0; i < hmode; i++)
        {

            mode_btn[i].GetComponent<Button>().interactable = true;
        }
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        bannerView.Destroy();
        interstitial.Destroy();
    }

    void showAd()
    {
        // Here the interstitial is tried before the Unity video, the reverse of level_end's order;
        // it counts as loaded only if the request from Start has completed.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
    }
    IEnumerator show_main_menu()
    {
        yield return new WaitForSeconds(3);
        main_menu_panel.SetActive(true);
        loading_panel.SetActive(false);
    }

    public void play()
    {
        main_menu_panel.SetActive(false);
        mode_selection_pannel.SetActive(true);
    }
    public void rate_us()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorvotro.street.combat.hreo");
    }
    public void more_game()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
    }
    public void exit()
    {
        main_menu_panel.SetActive(false);
        exit_panel.SetActive(true);
    }
    /// <summary>
    /// This handler mutes the music, swaps to the off icon and saves Sound as 0; sound_off_func
    /// restores volume 1 and saves 1.
    /// </summary>
    public void sound_on_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
        soundOff.SetActive(true);
        sound_on.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);
    }
    public void sound_off_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
        soundOff.SetActive(false);
        sound_on.SetActive(true);
        PlayerPrefs.SetInt("Sound", 1);
    }

    public void yes()
    {
        Application.Quit();
    }
    public void no()
    {
        main_menu_panel.SetActive(true);
        exit_panel.SetActive(false);
    }
    /// <summary>
    /// The map panel is for mode 1 and the story panel for every other mode.
    /// </summary>
    public void mode_select(int mode_val)
    {
        if (mode_val == 1)
        {
            map_selection_pannel.SetActive(true);
        }
        else
        {
            story_selection_pannel.SetActive(true);
        }
        level_selection.SetActive(true);
        mode_selection_pannel.SetActive(false);
        // SelectMode is saved before set_btn runs because set_btn reads it to pick the mode's
        // highest level.
        PlayerPrefs.SetInt("SelectMode", mode_val);
        GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
    }
    public void back_from_modeSelection()
    {
        main_menu_panel.SetActive(true);
        mode_selection_pannel.SetActive(false);
    }

    public void map_select(int map_val)
    {
        map_selection_pannel.SetActive(false);
        level_selection.SetActive(true);
        PlayerPrefs.SetInt("SelectMap", map_val);
        GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
    }
    public void back_from_MapSelection()
    {
        map_selection_pannel.SetActive(false);
        mode_selection_pannel.SetActive(true);
    }

    public void story_select(int story_val)
    {
        story_selection_pannel.SetActive(false);
        level_selection.SetActive(true);
        PlayerPrefs.SetInt("SelectStory", story_val);
        GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();
    }
    public void back_from_StorySelection()
    {
        story_selection_pannel.SetActive(false);
        mode_selection_pannel.SetActive(true);
    }

    public void back_fromlevel_Selection()
    {
        level_selection.SetActive(false);
        mode_selection_pannel.SetActive(true);
    }

    public void goToShop()
    {
        main_menu_panel.SetActive(false);
        // The shop is a separate canvas found by name and shown by enabling its Canvas component
        // rather than activating the object; back_from_Shop disables it again.
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = true;
    }

    public void back_from_Shop()
    {
        print("AA");
        main_menu_panel.SetActive(true);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = false;
    }
    public void goTo_privacy()
    {
        Application.OpenURL("http://developer.example/privacy-policy/");
    }

    public GameObject[] mode_btn;

    private int hmode;
    public static bool is_back_from_char_sel;

}
