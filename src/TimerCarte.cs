/*
 * Shows a per-answer countdown on a TextMeshPro label, starting from DataController.timeAnswer and
 * keeping the remaining seconds in DataController.timerRep. Each second it plays a tick and shifts
 * the text colour from white toward red.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TimerCarte : MonoBehaviour
{
    private DataController datacontroller;

    TextMeshProUGUI compteur;
    IEnumerator coroutine;

    private byte r = 255, v = 255, b = 255, a = 255;
    private float multiplyColor = 1;
    private AudioSource source;
    
    private void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();

        compteur = GetComponent<TextMeshProUGUI>();
        datacontroller.timerRep = datacontroller.timeAnswer;
        source = GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            source.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        // For example, a timeAnswer of 10 gives 25 per step once cast to byte, which is taken off
        // both green and blue each second.
        multiplyColor = 255 / datacontroller.timeAnswer;
    }

    private void Start()
    {
        coroutine = TimerLaunch();
        StartCoroutine(coroutine);
    }

    private void Update()
    {
        // Another component clears countdown to stop the timer; setting it back to true makes the
        // stop run only once.
        if (!datacontroller.countdown)
        {
            StopCoroutine(coroutine);
            datacontroller.countdown = true;
        }
    }

    public IEnumerator TimerLaunch()
    {
        while (datacontroller.timerRep >= 0)
        {
            datacontroller.timerRep--;
            yield return new WaitForSeconds(1);
            // The text shown after each one-second wait is the already decremented value, so a
            // start of 10 first shows 9.
            v -= (byte)multiplyColor;
            b -= (byte)multiplyColor;
            compteur.color = new Color32(r, v, b, a);
            compteur.text = datacontroller.timerRep + "'";
            source.Play();
        }
    }
}
