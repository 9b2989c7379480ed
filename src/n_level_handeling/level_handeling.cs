/*
 * Sets up the game scene for the saved mode and level. Awake hides every mode root and activates
 * the one for SelectMode. Start then resets the static round state and activates one level object
 * inside that mode. The statics are shared with other scripts: diffuse_bomb sets is_complete, the
 * path followers read it to stop moving, and level_end reads it to choose its panel.
 */
using UnityEngine;

namespace n_level_handeling
{
    public class level_handeling : MonoBehaviour
    {
        public GameObject[] modes;
        public GameObject[] M1_game_level;
        public GameObject[] M2_game_level;
        public GameObject[] M3_game_level;
        public GameObject[] M4_game_level;
        public GameObject[] M5_game_level;
        public GameObject[] M6_game_level;
        public GameObject[] M7_game_level;
        /// <summary>
        /// Both are 1-based values from PlayerPrefs, read in Awake and used in Start, which Unity
        /// runs after Awake.
        /// </summary>
        private int i_level, i_mode;
        [HideInInspector]
        public static int i_totSoldier;
        [HideInInspector]
        public static bool is_complete;
        [HideInInspector]
        public static int bomb_destroy;
        [HideInInspector]
        public static bool is_first_shoot;
        [HideInInspector]
        public static bool is_time;
        [HideInInspector]
        public static int i_bullet;
        private bool is_chk;
        private float i_time;
        private string str = "Sample", str2;
        private int str_l;
        private bool level_enable;

        private void Awake()
        {
            i_mode = 0;
            i_level = 0;

           

            for (int i=0;i<modes.Length;i++)
            {
                modes[i].SetActive(false);
            }

            i_mode = PlayerPrefs.GetInt("SelectMode");
            i_level = PlayerPrefs.GetInt("SelectLevel");

            // For example, mode 3 activates modes[2].
            modes[i_mode - 1].SetActive(true);
        }
        private void Start()
        {
            // Static fields keep their values across scene loads, so each round clears them here;
            // i_totSoldier is not reset here.
            is_time = false;
            i_time = 0;
            is_complete = false;
            is_first_shoot = false;
            bomb_destroy = 0;
            is_chk = false;
            // The loop length comes from M1_game_level but indexes all seven arrays, so each needs
            // at least that many entries.
            for(int i = 0; i < M1_game_level.Length; i++)
            {
                M1_game_level[i].SetActive(false);
                M2_game_level[i].SetActive(false);
                M3_game_level[i].SetActive(false);
                M4_game_level[i].SetActive(false);
                M5_game_level[i].SetActive(false);
                M6_game_level[i].SetActive(false);
                M7_game_level[i].SetActive(false);
            }

            print("Mode  : " + i_mode);
            print("Level : " + i_level);
            // For example, mode 3 and level 2 activate M3_game_level[1]; a mode outside 1 to 7
            // leaves every level hidden.
            if (i_mode==1)
            {
                M1_game_level[i_level - 1].SetActive(true);
            }
            else if (i_mode == 2)
            {
                M2_game_level[i_level - 1].SetActive(true);
            }

            else if (i_mode == 3)
            {
                M3_game_level[i_level - 1].SetActive(true);
            }
            else if (i_mode == 4)
            {
                M4_game_level[i_level - 1].SetActive(true);
            }
            else if (i_mode == 5)
            {
                M5_game_level[i_level - 1].SetActive(true);
            }
            else if (i_mode == 6)
            {
                M6_game_level[i_level - 1].SetActive(true);
            }
            else if (i_mode == 7)
            {
                M7_game_level[i_level - 1].SetActive(true);
            }
        }
        private void Update()
        {

        }
        void showOK()
        {
           
        }
    }
}
