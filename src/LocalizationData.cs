/*
 * Serializable container holding an array of LocalizationItem key and value pairs.
 */
using UnityEngine;
[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}
