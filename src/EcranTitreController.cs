/*
 * Drives the title screen. Awake puts a randomly chosen tabEcran sprite on the Fade image. Start
 * applies the saved volume to the main camera's AudioSource and reveals the prompt after three
 * seconds. The first key press fades to black and loads VideoScene one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class EcranTitreController : MonoBehaviour 
{
    public GameObject panelNormal;
    public GameObject touchScreen;
    AudioSource audioVolume;

    public Sprite[] tabEcran;

    GameObject fadeObject;
    bool testClick;
    void OnEnable()
	{
        touchScreen.SetActive(false);
        
	}
    void Awake()
    {
    fadeObject=GameObject.Find("Fade");
    // With int bounds, Random.Range excludes the maximum, so ind spans 0 to Length-1; if tabEcran
    // is empty, tabEcran[0] throws.
    int ind=Random.Range(0,tabEcran.Length);
    fadeObject.GetComponent<Image>().sprite=tabEcran[ind];
    }
	
    void Start()
    {
        audioVolume = GameObject.Find("Main Camera").GetComponent<AudioSource>();
        
        // Uses the saved Volume if present, otherwise 1.
        if(PlayerPrefs.HasKey("Volume"))
        {
            audioVolume.volume = EncryptedPlayerPrefs.GetFloat ("Volume");
        }
        else{
            audioVolume.volume = 1;
        }

        StartCoroutine(startText());
    }

    void Update()
    {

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
        SceneManager.LoadScene("VideoScene");
    }
}
