/*
 * Credits screen: shows the demo or normal panel according to DataController.isDemo and reveals a
 * touch prompt after three seconds. On the first key or mouse press it starts a fade and loads the
 * title scene one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditController : MonoBehaviour
{
    public GameObject panelNormal, panelDemo;
    public GameObject touchScreen;
    private DataController datacontroller;
    private bool testClick;

    /// <summary>
    /// The lookup runs in OnEnable, before Start, so Start can already read isDemo.
    /// </summary>
    void OnEnable()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        touchScreen.SetActive(false);
    }

    void Start()
    {
        StartCoroutine(startText());
        if (datacontroller.isDemo)
        {
            panelNormal.SetActive(false);
        }
        else
        {
            panelDemo.SetActive(false);
        }
    }

    void Update()
    {
        // testClick latches so the fade and the load start once, even while a key is held.
        if (Input.anyKey == true && testClick == false)
        {
            testClick = true;
            StartCoroutine(FindObjectOfType<SceneFader>().Fade(SceneFader.FadeDirection.In));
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
        SceneManager.LoadScene("Intro_Mobile_Title");
    }
}
