/*
 * Waits frame by frame until the LocalizationManager singleton reports it is ready, then loads the
 * title scene.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;

public class StartupManager : MonoBehaviour
{
    IEnumerator Start()
    {
        while (!LocalizationManager.instance.GetIsReady())
        {
            yield return null;
        }
        SceneManager.LoadScene("Intro_EcranTitre");
    }
}
