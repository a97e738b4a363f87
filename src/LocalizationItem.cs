/*
 * Serializable pair that stores one key string and its value string.
 */
using UnityEngine;
[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;

}
