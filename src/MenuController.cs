/*
 * Handles the main menu buttons. Awake caches the persistent DataController, and Start applies the
 * saved music and effects volumes to the SoundManager and MenuScreenController audio sources,
 * using full volume when nothing is saved. The options button starts an asynchronous scene load
 * whose coroutine fills a progress bar and shows a loading label in the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Assertions;

public class MenuController : MonoBehaviour
{
    private DataController datacontroller;

    public Image progressBar;
    public Text progressText;
    private AudioSource shipSound;

    void Awake(){
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        shipSound = GameObject.Find("MenuScreenController").GetComponent<AudioSource>();
    }

    void Start(){
        // The plain PlayerPrefs key is only checked for existence; the value itself is read
        // through EncryptedPlayerPrefs.
        if(PlayerPrefs.HasKey("Volume"))
        {
            GameObject.Find("SoundManager").GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }else{
            GameObject.Find("SoundManager").GetComponent<AudioSource>().volume = 1.0f;
        }
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            GameObject.Find("MenuScreenController").GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }else{
             GameObject.Find("MenuScreenController").GetComponent<AudioSource>().volume = 1.0f;
        }
    }

    //Quitter le jeu avec le bouton QUIT
    public void Quitter()
    {
        Application.Quit();
       
    }


    //Aller à la scène des options
    public void Option()
    {
        // Disabling the start button keeps it from being pressed while the options scene loads.
        GameObject.Find("StartGameButton").GetComponent<Button>().interactable = false;
        StartCoroutine(LoadGameScene("Options"));
    }



    //Charge la scène
    IEnumerator LoadGameScene(string namescene)
    {
        AsyncOperation scene = SceneManager.LoadSceneAsync(namescene);

        while (!scene.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // maps that range onto a full bar: 0.45 becomes 0.5 and 0.9 becomes 1.
            float progress = Mathf.Clamp01(scene.progress / 0.9f);
            progressBar.fillAmount = progress;

            if (datacontroller.localisation == "fr")
            {
                progressText.text = "CHARGEMENT...";
            } else {
                progressText.text = "LOADING...";
            }

            // Yields once per frame until the load completes, updating the bar and label on each
            // pass.
            yield return null;
        }
    }
}
