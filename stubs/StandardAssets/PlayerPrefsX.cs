// Stand-in for the PlayerPrefsX helper (not its code): bools and colours kept through PlayerPrefs.
// A bool is an int 0/1; a colour is a string of four invariant floats "r g b a".
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
    public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
    public static Color GetColor(string key)
    {
        var parts = PlayerPrefs.GetString(key).Split(' ');
        if (parts.Length != 4) return new Color(0, 0, 0, 0);
        var f = parts.Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        return new Color(f[0], f[1], f[2], f[3]);
    }
}
