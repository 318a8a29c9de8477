// Small working replacement for the PlayerPrefsX helper, written from this game's calls: int arrays
// and booleans kept in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        string s = PlayerPrefs.GetString(key, null);
        if (s == null) return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] intArray) { PlayerPrefs.SetString(key, string.Join(",", intArray)); }

    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }

    public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
}
