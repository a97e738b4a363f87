using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays effects and music on two separate sources, so effects never interrupt the music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource efxSource;
    public AudioSource musicSource;
    public static SoundManager instance = null;
    
    public float lowPitchRange = .95f;
    public float highPitchRange = 1.05f;

    //ici pour ajouter les sons que l'on veut
    public AudioClip shipSound;
    public AudioClip hackSound;
    public AudioClip rightAnswerSound;
    public AudioClip wrongAnswerSound;
    public AudioClip diceSound;
    public AudioClip winSound;
    public AudioClip loseSound;
    public AudioClip cristalSound;
    public AudioClip bossSound;
    public AudioClip VictorySound;
    public AudioClip GainEffectSound;
    public AudioClip dontLooseCristal;

    //pour l'option son
    public Slider VolumeMusique;
    public GameObject MenuPausePanel;
    public GameObject SoundOptionsPanel;
    public GameObject PauseButton;

    /// <summary>
    /// Only the music volume is restored here. The effects volume is applied when the options panel
    /// opens.
    /// </summary>
    private void Awake()
    {
        //remet le niveau de volume là où on l'avait quitté
        if (PlayerPrefs.HasKey("Volume")){musicSource.volume = EncryptedPlayerPrefs.GetFloat("Volume");}
        
    }

    //permet de jouer un simple son
    public void PlaySingle(AudioClip clip)
    {
        // efxSource holds one clip at a time, so this cuts off any effect still playing.
        efxSource.clip = clip;
        efxSource.Play();
    }

    //permet de jouer un son au hasard parmi plusieurs, avec une hauteur aléatoire
    public void RandomizeSfx (params AudioClip[] clips)
    {
        // Needs at least one clip. With none, the index is 0 and the array lookup throws.
        int randomIndex = Random.Range(0, clips.Length);
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);

        // The pitch stays on efxSource, so later PlaySingle calls keep the last random pitch.
        efxSource.pitch = randomPitch;

        efxSource.clip = clips[randomIndex];
        efxSource.Play();
    }

    //permet d'arrêter un son
    public void StopSingle(AudioClip clip)
    {
        // Stops whatever efxSource is playing, because that source holds only the clip just set.
        efxSource.clip = clip;
        efxSource.Stop();
    }

    //permet de gérer le volume des sons depuis les options
    public void SoundOptions()
    {
        // The panel is activated first because GameObject.Find only sees active objects, and the
        // sliders below live in it.
        SoundOptionsPanel.SetActive(true);
        MenuPausePanel.SetActive(false);
        PauseButton.SetActive(false);
        
        if (PlayerPrefs.HasKey("Volume"))
        {
            GameObject.Find("Slider Volume").GetComponent<Slider>().value = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            GameObject.Find("Slider VolumeFX").GetComponent<Slider>().value = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
    }
    
    //retour au menu pause des options son
    public void BackSoundOptions()
    {
        SoundOptionsPanel.SetActive(false);
        MenuPausePanel.SetActive(true);
        PauseButton.SetActive(true);
        
        //sauvegarde le niveau de volume
        EncryptedPlayerPrefs.SetFloat("Volume", musicSource.volume);
        EncryptedPlayerPrefs.SetFloat("VolumeFX", efxSource.volume);
        
        // Keeps the pause-menu slider in step with the saved music volume.
        VolumeMusique.value = musicSource.volume;
    }
}
