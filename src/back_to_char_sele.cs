using UnityEngine;

public class back_to_char_sele : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Setting the flag before loading scene 0 makes main_UI.Start open level selection instead of
    /// the loading panel.
    /// </summary>
    public void level_select()
    {
        main_UI.is_back_from_char_sel = true;
        Application.LoadLevel(0);
    }
}
