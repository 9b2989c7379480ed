using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using n_level_handeling;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the game, each through its scripts as the start joins them: the start's scenes, the
/// engine stand-in's frames, and presses called as a Button would.
/// </summary>
public class game_tests
{
    StringWriter console = new StringWriter();

    public game_tests()
    {
        // DeleteAll also deletes PlayerPrefs.txt, so values written by an earlier test do not
        // carry over.
        PlayerPrefs.DeleteAll();
        main_UI.is_music = false;
        main_UI.isFromNext = false;
        main_UI.is_back_from_char_sel = false;
        level_handeling.i_totSoldier = 0;
        level_handeling.is_complete = false;
        Advertisement.ready = false;
        Advertisement.result = ShowResult.Failed;
        InterstitialAd.loaded = false;
        Engine.quit = false;
        Engine.build = game_scenes.build;
        Console.SetOut(console);
    }

    static void open(string scene)
    {
        Engine.Load(scene);
        settle();
    }

    static void settle()
    {
        // Frame returns true only when it ended by loading a scene. At least one frame runs,
        // sending Start, and frames go on while scripts keep asking for new scenes.
        while (Engine.Frame())
        {
        }
    }

    static T get<T>()
    {
        // First throws when the current scene has no component of type T.
        return Engine.objects.SelectMany(o => o.components).OfType<T>().First();
    }

    static GameObject find(string name)
    {
        // Unlike GameObject.Find, this also returns inactive objects, so hidden panels can be
        // checked.
        return Engine.objects.First(o => o.name == name);
    }

    static bool on(string name)
    {
        return find(name).activeSelf;
    }

    static bool pressable(string name)
    {
        return find(name).GetComponent<Button>().interactable;
    }

    static void select(int mode, int level, string scene)
    {
        // The choice is stored before the scene loads, so the new scene's scripts can read it when
        // they wake and start.
        PlayerPrefs.SetInt("SelectMode", mode);
        PlayerPrefs.SetInt("SelectLevel", level);
        open(scene);
    }

    static void play(int mode, int level)
    {
        select(mode, level, "Game");
    }

    static void finish(int mode, int level, bool won)
    {
        level_handeling.is_complete = won;
        select(mode, level, "level_end");
    }

    [Fact]
    public void cold_start_shows_loading_then_menu_with_sound_on_and_modes_up_to_highest()
    {
        PlayerPrefs.SetInt("HighestMode", 2);
        PlayerPrefs.SetInt("Sound", 0);
        open("main_menu");
        Assert.True(on("loading_panel"));
        // Ms(2.9) is 2900, so Run makes 145 frames of 20 ms. The menu panel is still off then and
        // on after 5 more frames, so the swap lands between 2.9 s and 3 s after opening.
        Engine.Run(2.9f);
        Assert.False(on("main_menu_panel"));
        Engine.Run(0.1f);
        Assert.True(on("main_menu_panel"));
        Assert.False(on("loading_panel"));
        Assert.Equal(1, find("bg_music").GetComponent<AudioSource>().volume);
        Assert.True(on("sound_on") && !on("soundOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        // With HighestMode at 2, mode buttons 2 and 3 are on and button 4 is off.
        Assert.True(pressable("mode_btn2") && pressable("mode_btn3") && !pressable("mode_btn4"));
    }

    [Fact]
    public void sound_choice_is_set_and_restored_on_a_later_visit()
    {
        open("main_menu");
        // sound_on_func sets the volume to 0 and shows soundOff. Reopening the menu must bring
        // that back from the stored choice.
        get<main_UI>().sound_on_func();
        Assert.Equal(0, find("bg_music").GetComponent<AudioSource>().volume);
        Assert.True(on("soundOff") && !on("sound_on"));
        open("main_menu");
        Assert.Equal(0, find("bg_music").GetComponent<AudioSource>().volume);
        Assert.True(on("soundOff") && !on("sound_on"));
        get<main_UI>().sound_off_func();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        open("main_menu");
        Assert.Equal(1, find("bg_music").GetComponent<AudioSource>().volume);
        Assert.True(on("sound_on") && !on("soundOff"));
        Assert.Equal(1, BannerView.live);
    }

    [Fact]
    public void menu_navigation_opens_each_panel_and_its_way_back()
    {
        open("main_menu");
        Engine.Run(3);
        main_UI ui = get<main_UI>();
        ui.play();
        Assert.True(on("mode_selection_pannel") && !on("main_menu_panel"));
        // Mode 1 leads to the map panel and mode 2 to the story panel. Each back press returns to
        // mode selection.
        ui.mode_select(1);
        Assert.True(on("map_selection_pannel") && on("level_selection") && !on("mode_selection_pannel"));
        ui.map_select(3);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectMap"));
        Assert.False(on("map_selection_pannel"));
        ui.back_fromlevel_Selection();
        Assert.True(on("mode_selection_pannel") && !on("level_selection"));
        ui.mode_select(2);
        Assert.True(on("story_selection_pannel") && !on("map_selection_pannel"));
        ui.back_from_StorySelection();
        Assert.True(on("mode_selection_pannel") && !on("story_selection_pannel"));
        ui.mode_select(2);
        ui.story_select(4);
        Assert.Equal(4, PlayerPrefs.GetInt("SelectStory"));
        Assert.False(on("story_selection_pannel"));
        ui.back_from_modeSelection();
        Assert.True(on("main_menu_panel"));
        ui.exit();
        Assert.True(on("exit_panel") && !on("main_menu_panel"));
        ui.no();
        Assert.True(on("main_menu_panel") && !on("exit_panel"));
        ui.goToShop();
        Assert.True(find("GunSelection").GetComponent<Canvas>().enabled);
        ui.back_from_Shop();
        Assert.False(find("GunSelection").GetComponent<Canvas>().enabled);
        Assert.True(on("main_menu_panel"));
        ui.rate_us();
        ui.more_game();
        ui.goTo_privacy();
        // Each of the three link presses prints one OpenURL line into the captured console.
        Assert.Equal(3, console.ToString().Split('\n').Count(l => l.StartsWith("OpenURL http")));
        ui.yes();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void level_selection_opens_the_chosen_modes_levels_and_loads_only_an_open_one()
    {
        PlayerPrefs.SetInt("HighestLevelM2", 2);
        open("main_menu");
        get<main_UI>().mode_select(2);
        // With HighestLevelM2 at 2, level buttons 2 and 3 are on and button 4 is off.
        Assert.True(pressable("level_btn2") && pressable("level_btn3") && !pressable("level_btn4"));
        get<level_selection>().level_select(4);
        // level_select can only ask for a swap, and settle runs the frames that carry it out. For
        // the closed level 4 no swap happens.
        settle();
        Assert.Equal("main_menu", Engine.scene);
        get<level_selection>().level_select(3);
        settle();
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectLevel"));
    }

    [Fact]
    public void game_turns_on_only_the_chosen_mode_and_level()
    {
        play(1, 2);
        Assert.Equal("mode1 M1_level2", active());
        play(7, 5);
        Assert.Equal("mode7 M7_level5", active());
    }

    static string active()
    {
        return string.Join(" ", Engine.objects.Where(o => o.activeSelf && (o.name.StartsWith("mode") || o.name.Contains("_level"))).Select(o => o.name));
    }

    /// <summary>
    /// The order in which the walker comes near its points, as their indices.
    /// </summary>
    static string visits(Transform walker, Transform[] path, float seconds)
    {
        string seen = "";
        // A frame is 20 ms at time scale 1, so seconds * 50 frames cover the span: 10 seconds is
        // 500 frames.
        for (int frame = 0; frame < seconds * 50; frame++)
        {
            Engine.Frame();
            for (int i = 0; i < path.Length; i++)
            {
                // An index is added only when it differs from the last one recorded, so lingering
                // near a point counts once.
                if ((path[i].position - walker.position).magnitude < 0.6f && !seen.EndsWith(i.ToString()))
                {
                    seen += i;
                }
            }
        }
        return seen;
    }

    [Fact]
    public void soldiers_walk_their_points_in_a_loop_and_stop_on_completion()
    {
        play(1, 1);
        pathFollower walker = get<pathFollower>();
        pathFollower2 walker2 = get<pathFollower2>();
        // "01201" means soldier1 reaches points 0, 1 and 2 and then point 0 again. soldier2, with
        // two points, goes back and forth.
        Assert.StartsWith("01201", visits(walker.transform, walker.path, 10));
        Assert.StartsWith("01010", visits(walker2.transform, walker2.path, 10));
        level_handeling.is_complete = true;
        // One frame lets the walkers see is_complete, and then their positions must hold through
        // 50 more frames.
        Engine.Frame();
        Vector3 stopped = walker.transform.position;
        Vector3 stopped2 = walker2.transform.position;
        Engine.Run(1);
        Assert.Equal(0, (walker.transform.position - stopped).magnitude);
        Assert.Equal(0, (walker2.transform.position - stopped2).magnitude);
    }

    [Fact]
    public void bomb_fills_while_held_resets_on_leaving_and_completes_the_level()
    {
        play(1, 1);
        Image fill = find("img_fill").GetComponent<Image>();
        level_handeling.i_totSoldier = 1;
        // With i_totSoldier at 1, 10 frames in the trigger leave the fill at 0.
        console_start.act(new[] { "stay", "10" });
        Assert.Equal(0, fill.fillAmount);
        level_handeling.i_totSoldier = 0;
        console_start.act(new[] { "stay", "250" });
        // 250 frames (5 s) fill half, so 500 frames fill it completely.
        Assert.Equal(0.5f, fill.fillAmount);
        console_start.act(new[] { "leave" });
        Assert.Equal(0, fill.fillAmount);
        console_start.act(new[] { "stay", "500" });
        Assert.Equal(1, fill.fillAmount);
        Assert.False(level_handeling.is_complete);
        // A full fill alone does not complete the level. The next frame in the trigger does, and
        // it disables the fill image.
        console_start.act(new[] { "stay", "1" });
        Assert.True(level_handeling.is_complete);
        Assert.False(fill.enabled);
        Engine.Run(1.9f);
        Assert.Equal("Game", Engine.scene);
        Engine.Run(0.1f);
        // The swap to level_end comes between 1.9 s and 2 s after completion.
        Assert.Equal("level_end", Engine.scene);
    }

    [Fact]
    public void result_screen_shows_the_win_records_it_and_leads_on()
    {
        finish(1, 1, true);
        Assert.True(on("level_complete") && !on("level_fail"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighestLevelM1"));
        Assert.Contains("Chartboost: show interstitial", console.ToString());
        get<level_end>().next();
        settle();
        Assert.True(on("level_selection") && !on("loading_panel"));
        // With HighestLevelM1 at 1, level_btn2 is on and level_btn3 is off.
        Assert.True(pressable("level_btn2") && !pressable("level_btn3"));
        open("level_end");
        get<level_end>().retry();
        settle();
        Assert.Equal("Game", Engine.scene);
        open("level_end");
        get<level_end>().menu();
        settle();
        Assert.True(on("loading_panel") && !on("level_selection"));
    }

    [Fact]
    public void unlocks_rise_only_on_a_win_and_level_five_moves_the_mode()
    {
        finish(3, 3, false);
        Assert.True(on("level_fail") && !on("level_complete"));
        Assert.Equal(0, PlayerPrefs.GetInt("HighestLevelM3"));
        finish(3, 3, true);
        finish(3, 2, true);
        // A later win on a lower level keeps the higher record: 3 after wins on levels 3 and then
        // 2.
        Assert.Equal(3, PlayerPrefs.GetInt("HighestLevelM3"));
        finish(3, 5, true);
        Assert.Equal(3, PlayerPrefs.GetInt("HighestLevelM3"));
        Assert.Equal(3, PlayerPrefs.GetInt("HighestMode"));
        finish(2, 5, true);
        // A win on level 5 of mode 2 leaves HighestMode at 3 yet sets UnlockChar1. Mode 4's level
        // 5 then raises HighestMode to 4 and sets UnlockChar2.
        Assert.Equal(3, PlayerPrefs.GetInt("HighestMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockChar1"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockChar2"));
        finish(4, 5, true);
        Assert.Equal(4, PlayerPrefs.GetInt("HighestMode"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockChar2"));
    }

    [Fact]
    public void result_ad_prefers_unity_ads_then_admob()
    {
        InterstitialAd.loaded = true;
        finish(1, 1, false);
        Assert.Contains("AdMob: show interstitial", console.ToString());
        Advertisement.ready = true;
        finish(1, 1, false);
        // Once Unity Ads is ready as well, it is chosen, and AdMob is not shown a second time.
        Assert.Contains("Unity Ads: show video", console.ToString());
        Assert.DoesNotContain("Chartboost", console.ToString());
        Assert.Single(console.ToString().Split('\n'), l => l.StartsWith("AdMob"));
    }

    [Fact]
    public void gun_shop_shows_one_gun_at_a_time_with_its_lock()
    {
        PlayerPrefs.SetInt("UnlockGun2", 1);
        PlayerPrefs.SetInt("UnlockGun4", 1);
        open("main_menu");
        gun_selection shop = get<gun_selection>();
        // StartsWith is case-sensitive, so GunSelection is not matched. Names follow creation
        // order, with each gun ahead of the lock panels.
        Func<string> shown = () => string.Join(" ", Engine.objects.Where(o => o.activeSelf && (o.name.StartsWith("gun") || o.name.Contains("unlock"))).Select(o => o.name));
        // UnlockGun2 and UnlockGun4 are set, so guns 2 and 4 show no lock object, while guns 1, 3
        // and 5 each show one.
        Assert.Equal("gun1 watch_video_to_unlock", shown());
        Assert.True(!pressable("back_btn") && on("video_btn"));
        shop.next_gun();
        Assert.Equal("gun2", shown());
        Assert.True(pressable("back_btn") && !on("video_btn"));
        shop.next_gun();
        Assert.Equal("gun3 l3_unlock", shown());
        shop.next_gun();
        Assert.Equal("gun4", shown());
        shop.next_gun();
        // This second press comes at the last gun and changes nothing.
        shop.next_gun();
        Assert.Equal("gun5 l7_unlock", shown());
        Assert.False(pressable("next_btn"));
        shop.back_gun();
        Assert.Equal("gun4", shown());
        Assert.True(pressable("next_btn"));
        // From gun4, three presses reach gun1, and the fourth changes nothing.
        shop.back_gun();
        shop.back_gun();
        shop.back_gun();
        shop.back_gun();
        Assert.Equal("gun1 watch_video_to_unlock", shown());
        Assert.False(pressable("back_btn"));
    }

    [Fact]
    public void character_panel_shows_locks_and_only_a_finished_video_unlocks_a_gun_and_character()
    {
        PlayerPrefs.SetInt("UnlockChar1", 1);
        open("main_menu");
        // An unlocked character has a clickable image and a hidden lock image. A locked one is the
        // reverse.
        Assert.True(find("char1").GetComponent<Image>().raycastTarget && !on("char_img1"));
        Assert.True(!find("char2").GetComponent<Image>().raycastTarget && on("char_img2"));
        PlayerPrefs.SetInt("UnlockChar2", 1);
        find("GunSelection").SetActive(false);
        // SetActive(true) on an inactive object sends OnEnable again, which is how the panel
        // rereads UnlockChar2 without reloading.
        find("GunSelection").SetActive(true);
        Assert.True(find("char2").GetComponent<Image>().raycastTarget && !on("char_img2"));
        AdManager ads = get<AdManager>();
        ads.ShowAd(0);
        Advertisement.result = ShowResult.Skipped;
        ads.ShowAd(0);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockGun1"));
        Advertisement.result = ShowResult.Finished;
        // A finished video unlocks only the gun at the index passed: index 1 sets UnlockGun2.
        ads.ShowAd(1);
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockGun1"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockGun2"));
        ads.ShowAd(0);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockGun1"));
        // char3 shows as open right after the reward. After the toggle, char3 and char4 both show
        // as open.
        Assert.True(find("char3").GetComponent<Image>().raycastTarget && !on("char_img3"));
        find("GunSelection").SetActive(false);
        find("GunSelection").SetActive(true);
        Assert.True(find("char3").GetComponent<Image>().raycastTarget && !on("char_img3"));
        Assert.True(find("char4").GetComponent<Image>().raycastTarget && !on("char_img4"));
    }

    [Fact]
    public void back_from_character_select_opens_level_selection()
    {
        play(1, 1);
        get<back_to_char_sele>().level_select();
        settle();
        Assert.Equal("main_menu", Engine.scene);
        // The next plain visit below shows the loading panel again.
        Assert.True(on("level_selection") && !on("loading_panel"));
        open("main_menu");
        Assert.True(on("loading_panel"));
    }
}
