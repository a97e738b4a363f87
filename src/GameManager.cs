/*
 * Plays sound effects through one shared AudioSource. Both methods first assign the given clip, so
 * a new sound replaces whatever was loaded.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public AudioSource efxSource;
    
    public AudioClip bossSound;
    public AudioClip itemSound;
    public AudioClip shipAppear;
    public AudioClip shipDesappear;


    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }
    public void StopSingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Stop();
    }
}
