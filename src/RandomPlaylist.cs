/*
 * Plays random clips one after another: Update counts time and, one second past the current clip's
 * length, NewClip picks another at random, shows its name and resets the timer. In the SpaceMain
 * scene a slider mirrors the music volume every frame.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RandomPlaylist : MonoBehaviour
{
    public AudioClip[] clips;
    public AudioSource source;
    public float newClip;
    public float timer;
    public TextMeshProUGUI afficheSong;
    public Slider VolumeMusique;
    private string sceneName;

    void Start()
    {
        source = GetComponent<AudioSource>();
        sceneName = SceneManager.GetActiveScene().name;
        if (PlayerPrefs.HasKey("Volume"))
        {
            source.volume = EncryptedPlayerPrefs.GetFloat("Volume");
            if (sceneName == "SpaceMain")
            {
                VolumeMusique.value = source.volume;
            }
        }
    }

    private void Update()
    {
        timer += Time.deltaTime;
        // newClip holds the last clip's length, so a 120 s clip is replaced at 121 s.
        if (timer >= (newClip+1))
        {
            NewClip();
            timer = 0;           
        }
        if (sceneName == "SpaceMain")
        {
            VolumeMusique.value = source.volume;
        }
    }

    public void NewClip()
    {
        int x = Random.Range(0, clips.Length);        
        if (!source.isPlaying)
        {
            source.loop = true;
            source.PlayOneShot(clips[x]);
        }
        else
        {
            source.Stop();
            source.PlayOneShot(clips[x]);
        }
        timer = 0;
        newClip = clips[x].length;
        afficheSong.text = (clips[x]).name;
    }

    /// <summary>
    /// Pausing does not stop Update's timer, so the next clip is still chosen on the original
    /// schedule.
    /// </summary>
    public void PauseClip()
    {
        if(source.isPlaying)
        {
            source.Pause();
        }
        else
        {
            source.UnPause();
        }        
    }


    
}
