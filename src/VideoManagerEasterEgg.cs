/*
 * Plays a video and, when it reaches its end, stops it and loads the scene named in
 * DataController.sceneToLoad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class VideoManagerEasterEgg : MonoBehaviour
{
    private DataController datacontroller;
    public VideoPlayer videoPlayer;
    
    // Start is called before the first frame update
    void Start()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        
        // loopPointReached is raised when playback reaches the end, and that is what triggers the
        // scene change.
        videoPlayer.loopPointReached += EndReached;
    }

    void EndReached(VideoPlayer vp)
    {
        vp.Stop();    
        SceneManager.LoadScene(datacontroller.sceneToLoad);
    }
  


}
