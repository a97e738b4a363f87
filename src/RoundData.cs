/*
 * Serializable holder for an array of QuestionData entries.
 */
using UnityEngine;

[System.Serializable]
public class RoundData
{
	public QuestionData[] questions; 
}
