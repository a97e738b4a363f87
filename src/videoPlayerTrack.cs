/*
 * Sets the first direct audio track of the scene object named VideoPlayer to the saved music
 * volume, or to full volume when none is saved, then enables that track.
 */
using UnityEngine;
using UnityEngine.Video;

public class videoPlayerTrack : MonoBehaviour
{
    VideoPlayer videoObject;
    // Start is called before the first frame update
    void Start()
    {
        videoObject = GameObject.Find("VideoPlayer").GetComponent<VideoPlayer>();
        if (PlayerPrefs.HasKey("Volume"))
        {
            videoObject.SetDirectAudioVolume(0, EncryptedPlayerPrefs.GetFloat("Volume"));
        }
        else
        {
            videoObject.SetDirectAudioVolume(0, 1);
        }
        videoObject.EnableAudioTrack(0, true);
    }
}
