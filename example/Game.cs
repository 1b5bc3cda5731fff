using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: it plays the engine's part, building each scene that the scripts load, running
/// frames of 0.1 s and taking typed commands, one a line, from standard input.
/// </summary>
public static class Game
{
    public static void Main()
    {
        Host.BuildScene = name =>
        {
            Scenes.Build(name);
            Console.WriteLine("== scene " + name);
        };
        Host.Load("MainMenu");
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// "object method [argument]", "key KeyCode", "wait seconds", "touch a b", "leave a b" or "show".
    /// </summary>
    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "key":
                Host.Press(Enum.Parse<KeyCode>(w[1]));
                break;
            case "wait":
                for (int i = 0; i < Math.Round(float.Parse(w[1]) * 10) && !Host.Quit; i++) Host.Frame(0.1f);
                break;
            case "touch":
                var (from, target) = (ColliderOf(w[1]), Find(w[2]));
                target.SendMessage("OnTriggerEnter", from);
                if (target.activeInHierarchy) target.SendMessage("OnCollisionEnter", new Collision { collider = from });
                break;
            case "leave":
                Find(w[2]).SendMessage("OnTriggerExit", ColliderOf(w[1]));
                break;
            case "show":
                Console.WriteLine("scene " + Host.SceneName + ": " +
                    string.Join(", ", Host.Scene.Where(g => g.activeInHierarchy).Select(g => g.name)));
                foreach (var text in Host.Scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null))
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                break;
            default:
                object argument = null;
                if (w.Length > 2) argument = int.TryParse(w[2], out var n) ? n : Find(w[2]);
                Find(w[0]).SendMessage(w[1], argument);
                break;
        }
    }

    static Collider ColliderOf(string name) => Find(name).GetComponent<Collider>() ?? Find(name).AddComponent<BoxCollider>();

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
}
