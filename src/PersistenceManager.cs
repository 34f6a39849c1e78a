/*
 * Passes string saves, reads and key checks straight to PlayerPrefs; a missing key reads as
 * PlayerPrefs' default, so ExistKey tells the two apart.
 */
using UnityEngine;

/// <summary>
/// Saved values, kept in PlayerPrefs.
/// </summary>
public static class PersistenceManager {

    public static bool ExistKey(string key) {
        return PlayerPrefs.HasKey(key);
    }

    public static string GetString(string key) {
        return PlayerPrefs.GetString(key);
    }

    public static void SaveString(string key, string value) {
        PlayerPrefs.SetString(key, value);
    }
}
