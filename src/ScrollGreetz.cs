/*
 * Scrolls the Greetings panel upward in a loop and serves the end-of-game buttons. Recommencer
 * reloads stored levels into DataController, turns TimeLevel into an answer time, reinitialises
 * and loads Options; Menu resets cristauxCount and hackNb from difficulty, reinitialises, resets
 * time scale and loads Menu. Both load asynchronously while a progress bar fills.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScrollGreetz : MonoBehaviour
{
    public GameObject greetings;
    public RectTransform rectpos;
    public GameObject GreetsPoint;
    public float speedGreetz = 20f;
    private DataController datacontroller;
    public Image progressBar;
    public Text progressText;
    // Start is called before the first frame update
    void Start()
    {
        greetings = GameObject.Find("Greetings");
        rectpos = greetings.GetComponent<RectTransform>();
        GameObject findDataController = GameObject.Find("DataController");
        datacontroller = findDataController.GetComponent<DataController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rises until y reaches its own height plus 400, then snaps to GreetsPoint's y; with a
        // height of 1000 the wrap comes at 1400.
        if (rectpos.transform.position.y < (rectpos.sizeDelta.y + 400))
        {
            rectpos.transform.Translate(Vector3.up * Time.deltaTime * speedGreetz);
        }
        else
        {
            rectpos.transform.position = new Vector3(rectpos.transform.position.x, GreetsPoint.transform.position.y, rectpos.transform.position.z);
        }
    }

    IEnumerator LoadGameScene(string loadscene)
    {        
        AsyncOperation operation = SceneManager.LoadSceneAsync(loadscene);

        while (!operation.isDone)
        {
            // Async loading reports at most 0.9 before activation, so dividing by 0.9 maps it to
            // 0..1: 0.45 shows half full.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            progressBar.fillAmount = progress;
            progressText.text = "chargement...";
            yield return null;
        }
    }

    public void Recommencer()
    {
        datacontroller.endGame = false;
        if (PlayerPrefs.HasKey("LifeLevel"))
        {
            // Each stored key overrides its value only when present; otherwise DataController
            // keeps what it had.
            datacontroller.cristauxCount = EncryptedPlayerPrefs.GetInt("LifeLevel");
        }
        if (PlayerPrefs.HasKey("HackLevel"))
        {
            datacontroller.hackNb = EncryptedPlayerPrefs.GetInt("HackLevel");
        }
        if (PlayerPrefs.HasKey("TimeLevel"))
        {
            datacontroller.TimeLevel = EncryptedPlayerPrefs.GetInt("TimeLevel");
            // Each level adds 15 s, from 31 at level 1 to 91 at level 5; any other level leaves
            // timeAnswer unchanged.
            switch (datacontroller.TimeLevel)
            {
                case 1:
                    datacontroller.timeAnswer = 31;
                    break;
                case 2:
                    datacontroller.timeAnswer = 46;
                    break;
                case 3:
                    datacontroller.timeAnswer = 61;
                    break;
                case 4:
                    datacontroller.timeAnswer = 76;
                    break;
                case 5:
                    datacontroller.timeAnswer = 91;
                    break;
                default:
                    break;
            }
        }        
        datacontroller.Initialisation();
        StartCoroutine(LoadGameScene("Options"));
    }

    public void Menu()
    {
        datacontroller.endGame = false;
        // Difficulty 0, 1, 2 gives cristauxCount 5, 4, 3 and hackNb 3, 2, 1; any other value keeps
        // the current counts.
        switch (datacontroller.difficulty)
        {
            case 0:
                datacontroller.cristauxCount = 5;
                datacontroller.hackNb = 3;
                break;
            case 1:
                datacontroller.cristauxCount = 4;
                datacontroller.hackNb = 2;
                break;
            case 2:
                datacontroller.cristauxCount = 3;
                datacontroller.hackNb = 1;
                break;
            default:
                break;
        }
        datacontroller.Initialisation();
        // Only Menu resets the time scale; Recommencer leaves it as it is.
        Time.timeScale = 1;
        StartCoroutine(LoadGameScene("Menu"));
    }

    public void Exit()
    {
        Application.Quit();
    }
}
