using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game as the start runs it: typed commands, with what they print.</summary>
static class World
{
    static bool started;

    /// <summary>Cleared PlayerPrefs and static flags, new services, and the menu scene loaded.</summary>
    public static void Fresh()
    {
        if (!started) Program.Start();
        started = true;
        PlayerPrefs.DeleteAll();
        GameManager.selectedlevel = GameManager.selectedvehicle = 1;
        GameManager.PlayerFinished = GameManager.OpponentFinished = false;
        SoundManager.ismutemusic = SoundManager.ismutesound = false;
        UIManager._startPage = pageToShow.none;
        Menu.isFromMenu = false;
        Fail.failreason = "keep playing to win!";
        GirlGameConfigs.no4Popups = false;
        Time.timeScale = 1;
        Engine.Axes.Clear();
        if (SoundManager.obj) UnityEngine.Object.Destroy(SoundManager.obj.gameObject);
        SceneManager.LoadScene("Menu");
        Run("wait 0.04");
    }

    /// <summary>From the menu to level N's race, let go after the countdown.</summary>
    public static void Race(int level = 1)
    {
        Fresh();
        if (level > 1) SelectLevel.UnlockAllLevels();
        Run("wait 3.6", "tap Play", "tap Level" + level, "tap Select", "wait 4.1");
    }

    public static string Run(params string[] lines)
    {
        return Said(() => { foreach (string line in lines) Program.Run(line); });
    }

    /// <summary>What the game prints while it does this.</summary>
    public static string Said(Action act)
    {
        TextWriter was = Console.Out;
        var said = new StringWriter();
        Console.SetOut(said);
        try { act(); }
        finally { Console.SetOut(was); }
        return said.ToString();
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    public static void Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds / 0.02f && !done(); i++) Run("wait 0.02");
        Assert.True(done());
    }

    public static UIManager UI { get { return UIManager.Instance; } }
    public static CallBAcksVideoInapps Callbacks { get { return SoundManager.obj.GetComponent<CallBAcksVideoInapps>(); } }

    /// <summary>The active object of that name, or null.</summary>
    public static GameObject Obj(string name)
    {
        Transform t = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(x => x.name == name);
        return t == null ? null : t.gameObject;
    }
    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    /// <summary>Taps the button; false when the start says it can't.</summary>
    public static bool Tap(string name)
    {
        string said = Run("tap " + name);
        return !said.Contains("No button " + name) && !said.Contains(name + " can't be tapped");
    }

    public static TruckController Opponent()
    {
        return UnityEngine.Object.FindObjectsOfType<TruckController>().First(t => t.controlss == CONTROLS.auto);
    }
    static readonly FieldInfo fuel = typeof(TruckController).GetField("fuel", BindingFlags.NonPublic | BindingFlags.Instance);
    public static float Fuel(TruckController t) { return (float)fuel.GetValue(t); }
    public static void SetFuel(TruckController t, float value) { fuel.SetValue(t, value); }

    public static int Seconds(string clock) { return (int)TimeSpan.Parse(clock).TotalSeconds; }
}
