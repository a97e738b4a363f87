/*
 * Serializable record pairing an integer id with its text, editable in Unity's inspector.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.Video;
using UnityEngine.Events;

[System.Serializable]
public class AnswerData
{
    public int id;
    public string text;
}
