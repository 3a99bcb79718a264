using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player as its start does: a fresh run from Splash, then waits, taps and look-ups.</summary>
public static class Play
{
    /// <summary>A fresh run (empty PlayerPrefs, statics reset) with the network on or off, from Splash to the title screen.</summary>
    public static void Start(bool network = true)
    {
        System.Environment.SetEnvironmentVariable("NETWORK", network ? "on" : "off");
        Player.Echo = false;
        Player.Reset();
        Player.LoadScene(Player.FirstScene);
        Player.Wait(4);
    }

    public static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    public static void Tap(string name)
    {
        string why = Player.Tap(name);
        Assert.True(why == null, "tap " + name + ": " + why);
    }

    public static string Label(string name) { return Player.Find(name).GetComponent<UILabel>().text; }

    public static bool Printed(string text) { return Player.Output.Any(l => l.Contains(text)); }

    public static int Count(string text) { return Player.Output.Count(l => l.Contains(text)); }

    /// <summary>No exception was thrown by the game's code.</summary>
    public static void Clean() { Assert.Empty(Player.Errors); }
}
