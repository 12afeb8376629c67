/*
 * Main registers the scene builders, loads the boot scene, then hands each line of standard input
 * to Run until input ends or a quit is requested. Run dispatches on the first word: wait advances
 * frames of Step seconds, press holds a button for the next frame, send messages an active object,
 * and show prints an object's public component fields through Format.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays Unity's part: loads the first scene, then runs frames, input and messages from commands
/// on standard input, one a line.
/// </summary>
public static class Program
{
    public const float Step = 0.1f;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("boot");
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait" when words.Length == 2:
                // Seconds become whole frames, rounded up: "wait 1" gives 10 frames and "wait
                // 0.05" gives 1. The small margin keeps a quotient that lands a hair above a whole
                // number from adding a frame, and a zero or negative time runs none.
                int frames = (int)Math.Ceiling(double.Parse(words[1], CultureInfo.InvariantCulture) / Step - 1e-6);
                for (int i = 0; i < frames && !Host.QuitRequested; i++) Host.Frame(Step);
                break;
            case "press" when words.Length == 2:
                Host.Press(words[1]);
                break;
            case "send" when words.Length >= 3:
                GameObject target = GameObject.Find(words[1]);
                if (!target) Console.WriteLine(words[1] + " is not in the scene");
                else if (words.Length == 3) target.SendMessage(words[2]);
                else target.SendMessage(words[2], bool.TryParse(words[3], out bool flag) ? flag : words[3]);
                break;
            case "show" when words.Length == 2:
                Show(words[1]);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The object and its components' public fields, as the inspector shows them.
    static void Show(string name)
    {
        // Unlike GameObject.Find in send, this also finds inactive objects, such as the Ball
        // template.
        GameObject obj = Host.Objects.Find(o => o.name == name);
        if (!obj)
        {
            Console.WriteLine(name + " is not in the scene");
            return;
        }
        Console.WriteLine(name + (obj.activeSelf ? " (active)" : " (inactive)"));
        foreach (Component c in obj.GetComponents<Component>())
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ",
                c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(c)))));
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object obj) return obj ? obj.name : "None";
        // Strings stay whole instead of being listed as characters.
        if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        return value == null ? "None" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
