/*
 * Turns PlayerPrefs entries back into values; a bool is true only when stored as 1.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// Reads what Save wrote; an array never saved comes back null.
/// </summary>
public static class Load
{
    public static bool LoadBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static bool[] LoadBoolArray(string key)
    {
        string[] data = LoadArray(key);
        return data == null ? null : System.Array.ConvertAll(data, s => s == "1");
    }

    public static float[] LoadFloatArray(string key)
    {
        string[] data = LoadArray(key);
        return data == null ? null : System.Array.ConvertAll(data, s => float.Parse(s, CultureInfo.InvariantCulture));
    }

    static string[] LoadArray(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return null;
        // An empty string would split into one empty element, so a saved length of 0 is checked
        // first. Otherwise "1,0,1" reads as true, false, true.
        if (PlayerPrefs.GetInt(key + "_Length") == 0) return new string[0];
        return PlayerPrefs.GetString(key).Split(',');
    }
}
