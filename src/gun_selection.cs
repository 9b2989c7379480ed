/*
 * Pages through a row of gun models one at a time, shows the right unlock prompt for each, and
 * leaves the arrow buttons usable only where a move is possible. gun_counter is static and is
 * reset in Start; next_gun and back_gun then move it by one, show only that gun and set the prompt
 * for the new index. Indexes 0 and 1 share a watch-video prompt keyed on UnlockGun1 and
 * UnlockGun2, which AdManager sets. Indexes 2 to 4 each have their own panel keyed on UnlockGun3
 * to UnlockGun5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gun_selection : MonoBehaviour
{

    public GameObject[] guns;
    public static int gun_counter = 0;

    public GameObject next_btn;
    public GameObject back_btn;


    public GameObject watch_video_to_unlock;
    public GameObject l3_unlock;
    public GameObject l5_unlock;
    public GameObject l7_unlock;
    public GameObject ins_text;
    public GameObject video_btn;


    // Use this for initialization
    void Start()
    {
        gun_counter = 0;
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(false);
        }
        // Start always shows the first gun, so back is disabled and the prompt follows UnlockGun1;
        // a saved 0, including a missing key, means locked.
        guns[gun_counter].SetActive(true);

        back_btn.GetComponent<Button>().interactable = false;
        if (PlayerPrefs.GetInt("UnlockGun1") == 0)
        {
            watch_video_to_unlock.SetActive(true);
            video_btn.SetActive(true);
        }
        else
        {
            video_btn.SetActive(false);
            watch_video_to_unlock.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void next_gun()
    {
        // The counter stops at the last index, so pressing next there just redraws the same gun.
        if (gun_counter < (guns.Length - 1))
        {
            gun_counter++;
        }
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        print("Gun Counter :  " + gun_counter);
        // Each forward branch hides the panel left on from the previous index; at index 2 that is
        // the shared video prompt and button. Indexes above 4 change no prompt.
        if (gun_counter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockGun2") == 0)
            {
                video_btn.SetActive(true);
                watch_video_to_unlock.SetActive(true);
            }
            else
            {
                video_btn.SetActive(false);
                watch_video_to_unlock.SetActive(false);
            }
        }
        else if (gun_counter == 2)
        {


            watch_video_to_unlock.SetActive(false);
            video_btn.SetActive(false);
            if (PlayerPrefs.GetInt("UnlockGun3") == 0)
            {
                l3_unlock.SetActive(true);
            }
            else
            {
                l3_unlock.SetActive(false);
            }
        }
        else if (gun_counter == 3)
        {
            l3_unlock.SetActive(false);

            if (PlayerPrefs.GetInt("UnlockGun4") == 0)
            {
                l5_unlock.SetActive(true);
            }
            else
            {
                l5_unlock.SetActive(false);
            }

        }
        else if (gun_counter == 4)
        {
            l5_unlock.SetActive(false);

            if (PlayerPrefs.GetInt("UnlockGun5") == 0)
            {
                l7_unlock.SetActive(true);
            }
            else
            {
                l7_unlock.SetActive(false);
            }
        }
        // Next is disabled on the last gun. Back is re-enabled only on reaching index 1, the only
        // index a forward move can reach from 0.
        if (gun_counter == guns.Length - 1)
        {
            next_btn.GetComponent<Button>().interactable = false;
        }
        if (gun_counter == 1)
        {
            back_btn.GetComponent<Button>().interactable = true;
        }
    }
    public void back_gun()
    {
        // The counter stops at 0, so pressing back there redraws the first gun.
        if (gun_counter >= 1)
        {
            gun_counter--;
        }
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        // Going back, most branches hide the panel of the index just above, for example l5_unlock
        // when landing on index 2.
        if (gun_counter == 0)
        {
            if (PlayerPrefs.GetInt("UnlockGun1") == 0)
            {
                watch_video_to_unlock.SetActive(true);
                video_btn.SetActive(true);
            }
            else
            {
                video_btn.SetActive(false);
                watch_video_to_unlock.SetActive(false);
            }
        }
        else if (gun_counter == 1)
        {
            l3_unlock.SetActive(false);
            if (PlayerPrefs.GetInt("UnlockGun2") == 0)
            {
                video_btn.SetActive(true);
                watch_video_to_unlock.SetActive(true);
            }
            else
            {
                video_btn.SetActive(false);
                watch_video_to_unlock.SetActive(false);
            }
        }
        else if (gun_counter == 2)
        {

            watch_video_to_unlock.SetActive(false);
            l5_unlock.SetActive(false);
            video_btn.SetActive(false);
            if (PlayerPrefs.GetInt("UnlockGun3") == 0)
            {
                l3_unlock.SetActive(true);
            }
            else
            {
                l3_unlock.SetActive(false);
            }
        }
        else if (gun_counter == 3)
        {
            video_btn.SetActive(false);
            l7_unlock.SetActive(false);

            if (PlayerPrefs.GetInt("UnlockGun4") == 0)
            {
                l5_unlock.SetActive(true);
            }
            else
            {
                l5_unlock.SetActive(false);
            }

        }
        else if (gun_counter == 4)
        {

            if (PlayerPrefs.GetInt("UnlockGun5") == 0)
            {
                l7_unlock.SetActive(true);
            }
            else
            {
                l7_unlock.SetActive(false);
            }
        }
        // The second-to-last index can only be reached from the last one, so next is turned on
        // again there; back turns off at index 0.
        if (gun_counter == guns.Length - 2)
        {
            next_btn.GetComponent<Button>().interactable = true;
        }
        if (gun_counter == 0)
        {
            back_btn.GetComponent<Button>().interactable = false;
        }
    }
}
