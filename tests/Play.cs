using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh, with empty PlayerPrefs, and plays with a player's commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Menu.adsLoadCount = 0;
        Host.Start();
    }

    /// <summary>What the game printed so far.</summary>
    protected string Said => output.ToString();

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands)
            Host.Do(c);
    }

    /// <summary>From the menu into a mode: "New", or "Cont" for the saved level.</summary>
    protected static void Enter(int mode, string how = "New") =>
        Do("tap PlayBtn", "wait 1", "tap mode" + mode, "wait 1", "tap " + how);

    protected static string Count => GameObject.Find("DartCount").GetComponent<GUIText>().text;

    protected static GameObject[] Named(string name) => Engine.Active.Where(o => o.name == name).ToArray();
}
