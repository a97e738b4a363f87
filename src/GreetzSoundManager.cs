/*
 * At Start, applies the saved Volume to the AudioSource on the object named Canvas, using full
 * volume 1 when nothing is saved.
 */
using UnityEngine;
using UnityEngine.Audio;

public class GreetzSoundManager : MonoBehaviour
{
    AudioSource audioGreetz;
    void Start()
    {
        GameObject canvasObject = GameObject.Find("Canvas");
        audioGreetz = canvasObject.GetComponent<AudioSource>();
        if(PlayerPrefs.HasKey("Volume"))
        {
            audioGreetz.volume = EncryptedPlayerPrefs.GetFloat ("Volume");
        }
        else{
            audioGreetz.volume = 1;
        }
    }
}
