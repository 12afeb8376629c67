using System.Globalization;
using UnityEngine;

/// <summary>
/// Writes to PlayerPrefs: a bool as 0/1, an array as one comma-separated string beside its length.
/// </summary>
public static class Save
{
    public static void SaveBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static void SaveBoolArray(string key, bool[] values)
    {
        SaveArray(key, System.Array.ConvertAll(values, v => v ? "1" : "0"));
    }

    public static void SaveFloatArray(string key, float[] values)
    {
        SaveArray(key, System.Array.ConvertAll(values, v => v.ToString("R", CultureInfo.InvariantCulture)));
    }

    static void SaveArray(string key, string[] data)
    {
        PlayerPrefs.SetInt(key + "_Length", data.Length);
        PlayerPrefs.SetString(key, string.Join(",", data));
        PlayerPrefs.Save();
    }
}
