using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for a user: opens the level given (0, the main menu, unless one is
/// given), then reads one command a line: key NAME, click NAME, send NAME METHOD, wait SECONDS,
/// show. A key, click or send is followed by one frame. End of input or a quit ends it.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Open(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = word.Length > 0 ? word[0] : "";
            if (command == "key" && word.Length == 2 && Enum.TryParse(word[1], out KeyCode key))
            {
                Engine.Press(key);
                Engine.Frame();
            }
            else if (command == "click" && word.Length == 2)
                Frame(Engine.Click(word[1]), "no button " + word[1]);
            else if (command == "send" && word.Length == 3)
                Frame(Engine.Send(word[1], word[2]), "no object " + word[1]);
            else if (command == "wait" && word.Length == 2 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                Engine.Run(seconds);
            else if (command == "show")
                Show();
            else if (command != "")
                Console.WriteLine("unknown command: " + line);
        }
    }

    private static void Frame(bool found, string otherwise)
    {
        if (found)
            Engine.Frame();
        else
            Console.WriteLine(otherwise);
    }

    /// <summary>What the screen would show: the level, its active objects, the volume, what
    /// OnGUI drew, and in a mission the player's health and each enemy's place and clips.</summary>
    private static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        Console.WriteLine("active: " + string.Join(", ", Engine.scene.Where(o => o.activeInHierarchy).Select(o => o.name)));
        Console.WriteLine("volume " + AudioListener.volume);
        foreach ((Rect position, Texture image) in GUI.drawn)
            Console.WriteLine("drawn: " + image.name + " at " + position);
        if (GameObject.Find("Player"))
            Console.WriteLine("health " + PlayerProperties.playerHealth);
        foreach (GameObject o in Engine.scene)
        {
            dynamic ai = (object)o.GetComponent<StaticEnemyAI>() ?? o.GetComponent<StaticEnemyAI1>();
            if (ai == null)
                continue;
            Animation clips = ai.model.animation;
            Console.WriteLine(o.name + " at " + o.transform.position + " playing " + string.Join(", ", clips.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name)));
        }
    }
}
