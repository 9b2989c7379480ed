using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part for the scripts on the stand-in of stubs/. It opens main_menu,
/// then takes the player's actions from standard input, one a line, and prints the screen after each.
/// </summary>
public static class console_start
{
    public static void Main()
    {
        Engine.build = game_scenes.build;
        Engine.Load("main_menu");
        settle();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (act(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            {
                settle();
            }
            else
            {
                screen();
            }
        }
    }

    /// <summary>
    /// A press (script.method and its int argument), wait SECONDS, stay STEPS in the bomb's trigger,
    /// or leave it; false when the line names none of them and nothing is done.
    /// </summary>
    public static bool act(string[] words)
    {
        if (words.Length == 0)
        {
            return false;
        }
        float number;
        float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        GameObject bomb = GameObject.Find("bomb");
        if (words[0] == "wait")
        {
            Engine.Run(number);
            return true;
        }
        if ((words[0] == "stay" || words[0] == "leave") && bomb != null)
        {
            Collider player = GameObject.Find("player").GetComponent<Collider>();
            if (words[0] == "leave")
            {
                bomb.SendMessage("OnTriggerExit", player);
            }
            for (int i = 0; words[0] == "stay" && i < number && Engine.objects.Contains(bomb); i++)
            {
                bomb.SendMessage("OnTriggerStay", player);
                Engine.Frame();
            }
            return true;
        }
        string[] name = words[0].Split('.');
        Component script = Engine.objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == name[0]);
        if (name.Length != 2 || script == null || script.GetType().GetMethod(name[1], System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly) == null)
        {
            Console.WriteLine("No " + words[0] + " in " + Engine.scene + ": nothing done.");
            return false;
        }
        Engine.Send(script, name[1], (int)number);
        return true;
    }

    /// <summary>
    /// Runs a frame, and one more after each scene swap so the new scene has started, then prints
    /// the screen.
    /// </summary>
    static void settle()
    {
        while (Engine.Frame())
        {
        }
        screen();
    }

    static void screen()
    {
        Console.WriteLine("[" + Engine.scene + "] " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name + string.Concat(o.components.Select(state)))));
    }

    static string state(Component component)
    {
        if (component is Button)
        {
            return ((Button)component).interactable ? " (on)" : " (off)";
        }
        if (component is Image)
        {
            Image image = (Image)component;
            return " (fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.enabled ? "" : ", hidden") + (image.raycastTarget ? "" : ", locked") + ")";
        }
        if (component is Canvas)
        {
            return ((Canvas)component).enabled ? " (shown)" : " (hidden)";
        }
        if (component is AudioSource)
        {
            return " (volume " + ((AudioSource)component).volume + ")";
        }
        if (component is pathFollower || component is pathFollower2)
        {
            return " at " + component.transform.position;
        }
        return "";
    }
}
