/*
 * Lets the player defuse a bomb by standing in its trigger once no soldiers remain, filling a
 * progress image and then ending the level as complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class diffuse_bomb : MonoBehaviour
{
    private float counter;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (n_level_handeling.level_handeling.i_totSoldier <= 0)
            {
                // The counter rises by one per physics step while the player stays inside, so 250
                // steps give a fill of 0.5 and 500 a full bar.
                if (counter < 500)
                {
                    counter++;
                    GameObject.Find("img_fill").GetComponent<Image>().fillAmount = counter / 500;
                }
                else if (!n_level_handeling.level_handeling.is_complete)
                {
                    GameObject.Find("img_fill").GetComponent<Image>().enabled = false;
                    n_level_handeling.level_handeling.is_complete = true;
                    Invoke("LoadNextScene", 2f);
                }
            }
        }

    }
    /// <summary>
    /// The player leaving the trigger resets progress, so the hold must be unbroken.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            counter = 0;
            GameObject.Find("img_fill").GetComponent<Image>().fillAmount = counter / 500;
        }
    }
    void LoadNextScene()
    {
        SceneManager.LoadScene("level_end");
    }
}
