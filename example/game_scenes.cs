/*
 * Builds each scene in code for Engine.Load, which clears the old objects and then calls build
 * with the scene's name. Every GameObject constructor appends to Engine.objects, so the order of
 * creation here is the order that GameObject.Find, the frame loop and the test helpers see.
 * AddComponent runs Awake, and on an active object OnEnable, at once, so each script arrives with
 * its public fields already set in an object initializer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using n_level_handeling;

/// <summary>
/// The scenes of the build, made in code as the scripts find them or have them wired to their public
/// fields: no scene files exist.
/// </summary>
public static class game_scenes
{
    public static void build(string name)
    {
        // A name that matches none of the branches builds nothing and leaves the scene empty.
        if (name == "main_menu")
        {
            main_menu();
        }
        else if (name == "Game")
        {
            game();
        }
        else if (name == "level_end")
        {
            // The level_end object is created before the initializer runs, so it comes ahead of
            // its two result panels in Engine.objects.
            new GameObject("level_end").AddComponent(new level_end { level_complete = hidden("level_complete"), level_fail = hidden("level_fail") });
        }
    }

    static void main_menu()
    {
        new GameObject("main_UI").AddComponent(new main_UI
        {
            loading_panel = hidden("loading_panel"),
            main_menu_panel = hidden("main_menu_panel"),
            mode_selection_pannel = hidden("mode_selection_pannel"),
            map_selection_pannel = hidden("map_selection_pannel"),
            story_selection_pannel = hidden("story_selection_pannel"),
            level_selection = hidden("level_selection"),
            exit_panel = hidden("exit_panel"),
            sound_on = hidden("sound_on"),
            soundOff = hidden("soundOff"),
            mode_btn = row("mode_btn", 2, 7).Select(button).ToArray()
        });
        new GameObject("bg_music").AddComponent(new AudioSource());
        new GameObject("GameObject").AddComponent(new level_selection { level_btn = row("level_btn", 2, 5).Select(button).ToArray() });
        GameObject shop = new GameObject("GunSelection");
        // The canvas is added first and disabled, so GetComponent<Canvas> on GunSelection finds it
        // and the shop starts hidden.
        shop.AddComponent(new Canvas { enabled = false });
        shop.AddComponent(new gun_selection
        {
            guns = row("gun", 1, 5),
            next_btn = button(new GameObject("next_btn")),
            back_btn = button(new GameObject("back_btn")),
            watch_video_to_unlock = hidden("watch_video_to_unlock"),
            l3_unlock = hidden("l3_unlock"),
            l5_unlock = hidden("l5_unlock"),
            l7_unlock = hidden("l7_unlock"),
            ins_text = new GameObject("ins_text"),
            video_btn = hidden("video_btn")
        });
        // AdManager shares GunSelection with gun_selection, so turning that object off and on
        // again sends OnEnable to both, in the order they were added.
        shop.AddComponent(new AdManager { char_ = row("char", 1, 4).Select(image).ToArray(), char_img = row("char_img", 1, 4) });
    }

    static void game()
    {
        new GameObject("level_handeling").AddComponent(new level_handeling
        {
            modes = row("mode", 1, 7),
            M1_game_level = row("M1_level", 1, 5),
            M2_game_level = row("M2_level", 1, 5),
            M3_game_level = row("M3_level", 1, 5),
            M4_game_level = row("M4_level", 1, 5),
            M5_game_level = row("M5_level", 1, 5),
            M6_game_level = row("M6_level", 1, 5),
            M7_game_level = row("M7_level", 1, 5)
        });
        // Component.tag reads through to this object's tag, so a script holding the player's
        // Collider sees Player.
        GameObject player = new GameObject("player") { tag = "Player" };
        player.AddComponent(new Collider());
        new GameObject("bomb").AddComponent(new diffuse_bomb());
        new GameObject("img_fill").AddComponent(new Image { fillAmount = 0 });
        new GameObject("soldier1").AddComponent(new pathFollower { path = path("a", new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10)) });
        GameObject soldier2 = new GameObject("soldier2");
        // pathFollower2 is added before the NavMeshAgent, so during its Awake and OnEnable the
        // agent is not yet on soldier2. By the first frame's Start both are present, and each
        // frame its Update runs before the agent's.
        soldier2.AddComponent(new pathFollower2 { path = path("b", new Vector3(0, 0, 0), new Vector3(0, 0, 7)) });
        soldier2.AddComponent(new NavMeshAgent());
        new GameObject("char_back_btn").AddComponent(new back_to_char_sele());
    }

    /// <summary>
    /// Objects named prefix1 to prefixN, or from another first number.
    /// </summary>
    static GameObject[] row(string prefix, int first, int last)
    {
        // The count is last - first + 1: row("mode_btn", 2, 7) makes mode_btn2 to mode_btn7, six
        // objects. A last of first - 1 gives none, and a smaller last makes Enumerable.Range
        // throw.
        return Enumerable.Range(first, last - first + 1).Select(i => new GameObject(prefix + i)).ToArray();
    }

    static GameObject hidden(string name)
    {
        GameObject panel = new GameObject(name);
        // The object is turned off before any component is added, so no OnEnable is sent now. Find
        // and the frame loop skip it until SetActive(true) sends OnEnable.
        panel.SetActive(false);
        return panel;
    }

    static GameObject button(GameObject target)
    {
        target.AddComponent(new Button());
        return target;
    }

    static GameObject image(GameObject target)
    {
        target.AddComponent(new Image());
        return target;
    }

    /// <summary>
    /// Path points named prefix1, prefix2 and so on; the walkers start at the origin, their first point.
    /// </summary>
    static Transform[] path(string prefix, params Vector3[] points)
    {
        // For soldier1 this gives a1 at the origin, a2 at (10,0,0) and a3 at (10,0,10), all
        // ordinary objects in Engine.objects.
        Transform[] path = row(prefix, 1, points.Length).Select(o => o.transform).ToArray();
        for (int i = 0; i < points.Length; i++)
        {
            path[i].position = points[i];
        }
        return path;
    }
}
