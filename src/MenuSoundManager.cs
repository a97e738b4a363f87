/*
 * Sets this object's AudioSource volume from the saved Volume value, or to 1 when none is saved.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Assertions;

public class MenuSoundManager : MonoBehaviour
{


    private void Start()
    {
        if (PlayerPrefs.HasKey("Volume"))
        {
            GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("Volume");
        } else {
            GetComponent<AudioSource>().volume = 1.0f;
        }
    }

}
