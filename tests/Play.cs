using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its scenes, its typed commands and the engine's frames.</summary>
static class Play
{
    public static void Scene(string name)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Host.Quit = false;
        GameConstant.currentLevel = 1;
        GameConstant.totalKills = 0;
        GameConstant.bulletCount = 0;
        GameConstant.IsFreeMode = false;
        GameConstant.isTruckButtonClicked = false;
        GameConstant.sceneToLoad = "MainMenu";
        Host.BuildScene = Scenes.Build;
        Host.Load(name);
    }

    /// <summary>Picks the level in level selection, plays it, skips the intro and presses OK.</summary>
    public static void Level(int number)
    {
        Scene("LevelSelection");
        Run("LevelSelection forestLevelClicked " + number, "LevelSelection playuttonlicked",
            "GamePlay LevelStartFunc", "GamePlay okButtonClicked", "wait 0.1");
    }

    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Game.Run(line);
    }

    /// <summary>What the lines print.</summary>
    public static string Log(params string[] lines)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { Run(lines); }
        finally { Console.SetOut(output); }
        return log.ToString();
    }

    public static GameObject Find(string name) => Host.Scene.First(g => g.name == name);
    public static bool Shown(string name) => Find(name).activeInHierarchy;
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
}
