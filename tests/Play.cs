using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: the same scenes, the same typed commands.
public static class Play
{
    // A first run: nothing saved, the kept objects made again, the menu open.
    public static void Start()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        MenuManager.fromLevelComplete = false;
        Program.Start();
    }

    // Runs the commands and returns what they logged.
    public static string Log(params string[] commands)
    {
        return Log(() => Array.ForEach(commands, Program.Execute));
    }

    public static string Log(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    // From the menu to the race on that level and bike, as a player goes.
    public static void Race(int level, int bike = 1)
    {
        Start();
        Log("MenuManager.ShowLevelSelection", "lv" + level + ".LoadBikeSelection");
        for (int i = 1; i < bike; i++)
            Log("GarageSelection.OnNext");
        Log("GarageSelection.LoadGame", "wait 0.04");
    }

    public static GameObject Obj(string name)
    {
        return Program.Find(name);
    }

    public static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    public static T Get<T>(string name) where T : Component
    {
        return Obj(name).GetComponent<T>();
    }

    public static int Coins()
    {
        return PlayerPrefs.GetInt(GameData.totalMoney);
    }
}
