using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs whose values are kept encrypted: each value is stored under the key it is given,
/// so PlayerPrefs.HasKey on that key tells whether it was saved. A key never written reads as 0,
/// 0f or "".
/// </summary>
public static class EncryptedPlayerPrefs
{
    private static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("quiz board game: saved preferences"));

    public static void SetInt(string name, int value)
    {
        SetString(name, value.ToString(CultureInfo.InvariantCulture));
    }

    public static void SetFloat(string name, float value)
    {
        SetString(name, value.ToString("R", CultureInfo.InvariantCulture));
    }

    public static void SetString(string name, string value)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = key;
            // A fresh IV each time, stored in front of the cipher text.
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
            PlayerPrefs.SetString(name, Convert.ToBase64String([.. aes.IV, .. cipher]));
        }
    }

    public static int GetInt(string name)
    {
        string value = GetString(name);
        return value == "" ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
    }

    public static float GetFloat(string name)
    {
        string value = GetString(name);
        return value == "" ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
    }

    public static string GetString(string name)
    {
        if (!PlayerPrefs.HasKey(name))
        {
            return "";
        }
        byte[] stored = Convert.FromBase64String(PlayerPrefs.GetString(name));
        using (Aes aes = Aes.Create())
        {
            aes.Key = key;
            return Encoding.UTF8.GetString(aes.DecryptCbc(stored.AsSpan(16), stored.AsSpan(0, 16)));
        }
    }
}
