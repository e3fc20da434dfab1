using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the start's scenes with its own commands and keeps what the game prints.
/// </summary>
static class Game
{
    static StringWriter output;

    public static void start(int level = 5)
    {
        // A new run of the program: no singleton is left from the last test.
        SingletonMono<GameManager>.instance = null;
        SingletonMono<SoundManager>.instance = null;
        SingletonMono<menuStart>.instance = null;
        SingletonMono<mainUi>.instance = null;
        SingletonMono<tips>.instance = null;
        output = new StringWriter();
        Console.SetOut(output);
        Scenes.start();
        GameManager.Instance.curLevel = level;
    }

    /// <summary>
    /// Runs the commands; what was printed since the last call, a line each.
    /// </summary>
    public static string[] run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.run(command);
        }
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text.Split(Environment.NewLine);
    }

    /// <summary>
    /// The box comes, is cut and drops the bag; "Main" loads.
    /// </summary>
    public static string[] toMain()
    {
        return run("click start", "wait 4", "hold 130", "wait 3.5");
    }

    public static string[] shake()
    {
        return run("hold 210");
    }

    public static void placeAll(int level)
    {
        for (int i = 0; i < Scenes.counts[level]; i++)
        {
            run("tap " + Scenes.tag(level, i));
        }
    }

    /// <summary>
    /// A whole level, up to the win panel.
    /// </summary>
    public static void win(int level)
    {
        start(level);
        toMain();
        shake();
        placeAll(level);
        run("wait 8");
    }

    public static GameObject find(string name)
    {
        return EngineHost.find(name);
    }

    public static bool active(string name)
    {
        return EngineHost.find(name).activeInHierarchy;
    }
}
