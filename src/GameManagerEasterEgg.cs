/*
 * Runs a minigame scene. Awake hides the wave, player, end panels, continue button and big-ship
 * spawn point. Jouer hides the play button and intro and shows the player, wave and spawn point.
 * Update watches the public dead flag and ends the round once, showing the loss or win panel. End
 * loads the scene named by DataController.sceneToLoad.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Video;


public class GameManagerEasterEgg : MonoBehaviour
{
    public GameObject intro;
    public GameObject wave;
    public GameObject player;
    public GameObject buttonPlay;
    public GameObject endLoose;
    public GameObject endWin;
    public GameObject buttonContinue;

    public GameObject startPointBigShip;

    public AudioSource waveAudio;
    public AudioSource managerAudio;
    /// <summary>
    /// Read by Update: 1 means loss and 2 means win. Both set it to 4, so the end branch runs only
    /// once, and other values do nothing.
    /// </summary>
    public int dead;

    DataController datacontroller;

    void Awake()
    {
        wave.SetActive(false);
        player.SetActive(false);
        endLoose.SetActive(false);
        endWin.SetActive(false);
        buttonContinue.SetActive(false);

        startPointBigShip.SetActive(false);
    }
    void Start()
    {
        GameObject dataControllerObj = GameObject.Find("DataController");
        datacontroller = dataControllerObj.GetComponent<DataController>();

        // The saved VolumeFX applies to both sources; without it, both default to 0.3.
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
        waveAudio.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        managerAudio.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else{
        waveAudio.volume=0.3f;
        managerAudio.volume=0.3f;
        }


        
    }
    void Update()
    {
        if(dead ==1)
        {
            
            // CancelInvoke and StopAllCoroutines stop only this component's invokes and
            // coroutines.
            CancelInvoke();
            // The spawn point is destroyed rather than hidden, so Jouer cannot reactivate it after
            // a round ends.
            Destroy(startPointBigShip);
            buttonContinue.SetActive(true);
            dead= 4;
            endLoose.SetActive(true);
            wave.SetActive(false);
            
            StopAllCoroutines();
            player.SetActive(false);
        }
        
        else if(dead ==2)
        {
            dead = 4;
            CancelInvoke();
            Destroy(startPointBigShip);
            buttonContinue.SetActive(true);
            endWin.SetActive(true);
            wave.SetActive(false);
            StopAllCoroutines();
            player.SetActive(false);
        }
    }
    public void Jouer()
    {
        buttonPlay.SetActive(false);
        player.SetActive(true);
        intro.SetActive(false);
        wave.SetActive(true);

        startPointBigShip.SetActive(true);
    }
    public void End()
    {
        SceneManager.LoadScene(datacontroller.sceneToLoad);
    }
}
