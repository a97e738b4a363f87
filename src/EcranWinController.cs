/*
 * Runs the victory screen. On enable it finds DataController, hides the prompt, and loads a
 * background sprite and an audio clip from Resources using the ship name, then plays the clip.
 * Start reveals the prompt after three seconds. The first key press starts a fade to black and
 * loads WinScene2 one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class EcranWinController : MonoBehaviour 
{
    public GameObject panelNormal;
    public GameObject touchScreen;
    DataController datacontroller;
    /// <summary>
    /// Latches on the first key press so the fade and the scene load are started only once.
    /// </summary>
    bool testClick;
    AudioSource audioVolume;
    void OnEnable()
	{
        GameObject dataControllerObj = GameObject.Find("DataController"); 
        datacontroller = dataControllerObj.GetComponent<DataController>();
        
        touchScreen.SetActive(false);
        
        // The sprite path is ImgWin/ followed by nameShip; if Resources.Load finds none, the Image
        // gets no sprite.
        GameObject.Find("Fade").GetComponent<Image>().sprite = Resources.Load<Sprite> ("ImgWin/"+datacontroller.nameShip);
        
        
        audioVolume = GetComponent<AudioSource>();
        if(PlayerPrefs.HasKey("Volume"))
        {
            audioVolume.volume = EncryptedPlayerPrefs.GetFloat ("Volume");
        }
        else{
            audioVolume.volume = 1;
        }
        
        // The clip comes from ClipWin/ plus the ship name and plays once the saved Volume (or 1)
        // has been applied.
        GetComponent<AudioSource>().clip  = Resources.Load<AudioClip> ("ClipWin/"+datacontroller.nameShip);
        GetComponent<AudioSource>().Play();
        
    }
    
    void Start()
    {
        
        StartCoroutine(startText());
        
    }

    void Update()
    {

        // Only testClick is checked, so a press counts even before the prompt appears.
        if(Input.anyKey && !testClick)
        {
            testClick=true;
            StartCoroutine(FindObjectOfType<SceneFader>().Fade(SceneFader.FadeDirection.In));//Fade vers le noir
            StartCoroutine(loadTimedScene());
        }
    }
    IEnumerator startText()
    {
        yield return new WaitForSeconds(3);
        touchScreen.SetActive(true);
    }
    
    IEnumerator loadTimedScene()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("WinScene2");
    }
}
