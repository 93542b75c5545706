/*
 * Starts the program's host from its splash scene and gives tests a small script language, plus
 * readers for scene objects, texts and PlayerPrefs. host and output are shared static state, so
 * test parallelization is turned off for the whole assembly.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example program's host, as a player would from its start.</summary>
public static class Play
{
    public static Host host;
    public static StringWriter output;

    /// <summary>Launches from the Splash scene; prefs set by <paramref name="before"/> are there
    /// when the garage opens.</summary>
    public static void Garage(System.Action before = null, bool online = false, bool no_fill = false)
    {
        // Console output is captured so Printed can search it and so links the game opens are
        // logged as "open" lines.
        output = new StringWriter();
        System.Console.SetOut(output);
        host = new Host(null, online, no_fill);
        Application.url_opened = url => output.WriteLine("open " + url);
        // Runs after the host is built but before the five second wait, so prefs set here are in
        // place when the garage opens.
        before?.Invoke();
        Do("wait 5");
    }

    /// <summary>Opens the level panel and plays level <paramref name="id"/>.</summary>
    public static void Level(int id, System.Action before = null)
    {
        Garage(before);
        // Unlocking the level first lets SelectLevel load it even when it would still be locked.
        PlayerPrefs.SetInt("LockLevelID" + id, 0);
        Do("tap Homemanager.SelectLevel " + id, "wait 0.1");
        // Ids 0 to 4 load tarrein and ids 5 and up load tarrein 1.
        Assert.Equal(id < 5 ? "tarrein" : "tarrein 1", Engine.scene_name);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Do(line);
        }
        // Errors are checked once after all the lines, so a failure does not say which line caused
        // it.
        Assert.Empty(Engine.errors);
    }

    public static GameObject Find(string name) { return Host.Find(name); }
    public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    public static string Text(string name) { return Get<Text>(name).text; }
    public static bool Shown(string name) { return Find(name).activeSelf; }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    public static bool Printed(string text) { return output.ToString().Contains(text); }

    public static void WaitFor(System.Func<bool> done)
    {
        // Gives up after 200 polls of 10 ms, about two seconds, and returns without failing; the
        // caller's own asserts then catch the problem.
        for (int n = 0; n < 200 && !done(); n++)
        {
            Thread.Sleep(10);
        }
    }

    public static VehicleController2017 Car { get { return VehicleController2017.instance; } }
    public static Homemanager Home { get { return Homemanager.instance; } }
}
