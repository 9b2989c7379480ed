/*
 * Enables the level buttons the player has reached in the chosen mode and loads the game scene for
 * the level picked. set_btn reads SelectMode and the matching HighestLevelM key and caches that
 * highest value in hl. level_select then uses hl to decide whether a pick is allowed, so set_btn
 * must run after each mode change; main_UI calls it for that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class level_selection : MonoBehaviour
{
    public GameObject[] level_btn;
    public GameObject loading;
    int hl;
    // Use this for initialization
    void Start()
    {

       StartCoroutine( ini_add());

        set_btn();

    }
    IEnumerator ini_add()
    {
        yield return new WaitForSeconds(0.5f);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void set_btn()
    {
        // Every button is disabled first, so a mode other than 1 to 7 leaves all of them off and
        // keeps hl from the previous call.
        for (int i = 0; i < level_btn.Length; i++)
        {
            level_btn[i].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("SelectMode") == 1)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM1");
            // With a stored highest of 3, buttons 0, 1 and 2 become interactable; a missing key
            // reads as 0 and enables none.
            for (int i = 0; i < hl; i++)
            {
               
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 2)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM2");
            for (int i = 0; i < hl; i++)
            {
                
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 3)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM3");
            for (int i = 0; i < hl; i++)
            {
                
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 4)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM4");
            for (int i = 0; i < hl; i++)
            {
              
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 5)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM5");
            for (int i = 0; i < hl; i++)
            {
                
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 6)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM6");
            for (int i = 0; i < hl; i++)
            {
                
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
        else if (PlayerPrefs.GetInt("SelectMode") == 7)
        {
            hl = PlayerPrefs.GetInt("HighestLevelM7");
            for (int i = 0; i < hl; i++)
            {
                
                level_btn[i].GetComponent<Button>().interactable = true;
            }
        }
    }
    public void level_select(int level_no)
    {
        // Level 1 is always allowed; any other level needs hl to be at least one less, so an hl of
        // 3 allows levels up to 4. Both paths store SelectLevel, which level_handeling reads, then
        // load build index 1.
        if (level_no == 1)
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            Application.LoadLevel(1);
        }
        else if (hl >= level_no - 1)
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            Application.LoadLevel(1);
        }
    }


}
