/*
 * A serializable container for an array of RoundData.
 */
using UnityEngine;

[System.Serializable]
public class GameData 
{
    public RoundData[] allRoundData;
}
