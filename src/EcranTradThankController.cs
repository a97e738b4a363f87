/*
 * Shows a screen that reveals its prompt after three seconds. On the first key press it fades to
 * black and loads VideoScene one second later, and testClick keeps this from repeating.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class EcranTradThankController : MonoBehaviour 
{
    public GameObject panelNormal;
    public GameObject touchScreen;
    bool testClick;
    void OnEnable()
	{
        touchScreen.SetActive(false);
	}
	
    void Start()
    {
        StartCoroutine(startText());
        
    }

    void Update()
    {

        // Only testClick is checked, so a press before the prompt appears also triggers the load.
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
