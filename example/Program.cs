/*
 * Drives the game headless from console input. Start names the layers, stops player-layer and
 * opponent-layer bodies from colliding, registers the scene builders and requests the menu, then
 * steps two frames. Main then hands each input line to Run until input ends. Run's drive commands
 * go through Scenes.Holds and Engine.MouseButton, its key command through Engine.Axes, and its
 * wait command through Engine.Frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part of running the game. It loads the menu, then reads typed
/// commands, one a line, until its input ends.
/// </summary>
public static class Program
{
    static readonly HashSet<string> held = new HashSet<string>();

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>The project's layer settings, the scenes, and the first scene.</summary>
    public static void Start()
    {
        Engine.Layers[0] = "Default";
        Engine.Layers[2] = "Ignore Raycast";
        Engine.Layers[8] = "Player";
        Engine.Layers[9] = "Opponent";
        Engine.Layers[10] = "OpponentPath";
        Engine.Layers[12] = "Finish";
        Physics2D.IgnoreLayerCollision(8, 9);
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        // LoadScene only queues the menu. The first frame builds it at its end and runs Awake and
        // OnEnable. The second frame gives its behaviours Start and their first Update.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Runs one typed command: tap, down, up, key, wait or screen.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless and a blank line does nothing.
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = w.Length > 1 ? w[1] : "";
        switch (w[0])
        {
            case "tap":
                Button b = Find(arg);
                if (b == null) Console.WriteLine("No button " + arg + " on the screen");
                else if (!b.interactable || !b.enabled) Console.WriteLine(arg + " can't be tapped now");
                else b.onClick.Invoke();
                break;
            case "down":
            case "up":
                if (!Scenes.Holds.ContainsKey(arg) || Find(arg) == null) { Console.WriteLine("No hold button " + arg + " on the screen"); break; }
                // The set's Add and Remove return false on a repeat, so a second down, or an up
                // with no down, calls no action.
                if (w[0] == "down" && held.Add(arg)) Scenes.Holds[arg].down();
                if (w[0] == "up" && held.Remove(arg)) Scenes.Holds[arg].up();
                // Input.GetMouseButton(0) reads this flag, so it stays true while at least one
                // hold button is down.
                Engine.MouseButton = held.Count > 0;
                break;
            case "key":
                Engine.Axes[arg] = float.Parse(w[2], CultureInfo.InvariantCulture);
                break;
            case "wait":
                // Frames last 0.02 s, so the seconds are divided by 0.02 and rounded: wait 1 runs
                // 50 frames and wait 0.5 runs 25. Zero or a negative value runs none.
                for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / 0.02f); i > 0; i--) Engine.Frame();
                break;
            case "screen":
                Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
                foreach (Canvas c in UnityEngine.Object.FindObjectsOfType<Canvas>()) Print(c.transform, 0);
                break;
            default:
                Console.WriteLine("Commands: tap NAME, down NAME, up NAME, key AXIS VALUE, wait SECONDS, screen");
                break;
        }
    }

    static Button Find(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
    }

    /// <summary>
    /// Walks depth first and skips an inactive child together with its whole subtree. Only objects
    /// with a Button or Text are printed, indented two spaces per level, and a button is marked
    /// locked by the same test tap uses.
    /// </summary>
    static void Print(Transform t, int depth)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject g = t.GetChild(i).gameObject;
            if (!g.activeSelf) continue;
            Button b = g.GetComponent<Button>();
            Text text = g.GetComponent<Text>();
            if (b != null || text != null)
                Console.WriteLine(new string(' ', 2 * depth) + g.name + (text != null ? " \"" + text.text + "\"" : "")
                    + (b != null && (!b.interactable || !b.enabled) ? " (locked)" : ""));
            Print(g.transform, depth + 1);
        }
    }
}
