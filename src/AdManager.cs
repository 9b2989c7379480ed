/*
 * Shows four character slots as locked or unlocked from saved flags, and unlocks two of them, each
 * with a matching gun, after a rewarded video plays to the end. OnEnable rebuilds the lock state
 * from PlayerPrefs every time the object is enabled. ShowAd stores which slot was asked for and
 * starts the video, and AdCallbackhandler applies the unlock when the result arrives. The gun keys
 * written here are the ones gun_selection reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{

    public GameObject video_not_available;
    public GameObject video_btn;
    public GameObject unlock;
    /// <summary>
    /// char_ and char_img are indexed together: entry n of char_ is the clickable slot and entry n
    /// of char_img is its lock overlay, and four of each are used.
    /// </summary>
    public GameObject[] char_;
    public GameObject[] char_img;

    private string zone = "rewardedVideo";
  
    private int char_val;

    void Awake()
    {       
        zone = "rewardedVideo";
        char_val = 0;
    }

    private void OnEnable()
    {
        char_val = 0;
        // A flag of 0, which is also what a missing key reads as, makes the slot ignore clicks and
        // shows the overlay; 1 does the reverse, and any other value leaves the slot as it was.
        if (PlayerPrefs.GetInt("UnlockChar1") == 0)
        {
            char_[0].GetComponent<Image>().raycastTarget = false;
            char_img[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("UnlockChar1") == 1)
        {
            char_[0].GetComponent<Image>().raycastTarget = true;
            char_img[0].SetActive(false);
        }


        if (PlayerPrefs.GetInt("UnlockChar2") == 0)
        {
            char_[1].GetComponent<Image>().raycastTarget = false;
            char_img[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("UnlockChar2") == 1)
        {
            char_[1].GetComponent<Image>().raycastTarget = true;
            char_img[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("UnlockChar3") == 0)
        {
            char_[2].GetComponent<Image>().raycastTarget = false;
            char_img[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("UnlockChar3") == 1)
        {
            char_[2].GetComponent<Image>().raycastTarget = true;
            char_img[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("UnlockChar4") == 0)
        {
            char_[3].GetComponent<Image>().raycastTarget = false;
            char_img[3].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("UnlockChar4") == 1)
        {
            char_[3].GetComponent<Image>().raycastTarget = true;
            char_img[3].SetActive(false);
        }
    }
    public void ShowAd(int val)
    {
        char_val = val;
        // The result arrives later through AdCallbackhandler, so char_val must still hold this
        // call's value when it fires.
        var options = new ShowOptions { resultCallback = AdCallbackhandler };
        Advertisement.Show(zone, options);
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Request 0 unlocks slot index 2 with the first gun and request 1 unlocks slot
                // index 3 with the second gun; other values unlock nothing.
                if (char_val == 0)
                {
                    PlayerPrefs.SetInt("UnlockGun1", 1);
                    PlayerPrefs.SetInt("UnlockChar3", 1);
                    char_[2].GetComponent<Image>().raycastTarget = true;
                    char_img[2].SetActive(false);
                }
                else if (char_val == 1)
                {
                    char_[3].GetComponent<Image>().raycastTarget = true;
                    char_img[3].SetActive(false);
                    PlayerPrefs.SetInt("UnlockGun2", 1);
                    PlayerPrefs.SetInt("UnlockChar4", 1);
                }
                break;
            // A skipped or failed video grants nothing, so the slot stays locked and can be asked
            // for again.
            case ShowResult.Skipped:               
                break;
            case ShowResult.Failed:              
                break;
        }
    }


    private void RemoveRewardedVid()
    {
        video_not_available.SetActive(false);
    }
}
