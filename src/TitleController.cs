using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleController : MonoBehaviour
{
    public GameObject touchScreen;
    public Image progressBar;
    public Text progressText;
    private bool testClick;
    
    private void OnEnable()
    {
        // The touch prompt stays hidden until startText shows it 3 seconds in.
        touchScreen.SetActive(false);
    }

    private void Start()
    {
        // Forces landscape before the title is shown.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        StartCoroutine(startText());
    }

    private void Update()
    {
        // Any key or touch starts the asynchronous load of the menu; testClick starts it only once,
        // even while the key stays held.
        if (Input.anyKey && !testClick)
        {        
            testClick = true;
            StartCoroutine(LoadGameScene());
        }
    }

    IEnumerator startText()
    {
        yield return new WaitForSeconds(3f);
        touchScreen.SetActive(true);
    }

    IEnumerator loadTimedScene()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Menu");
    }

    IEnumerator LoadGameScene()
    {
        AsyncOperation loadingOperation;

        loadingOperation = SceneManager.LoadSceneAsync("Menu");
        while (!loadingOperation.isDone)
        {
            //la barre de progrès va jusqu'à 90% donc il faut diviser chargement par 0.9
            float chargement = Mathf.Clamp01(loadingOperation.progress / 0.9f);
            // Fill goes from 0 to 1 as loading advances.
            progressBar.fillAmount = chargement;
            progressText.text = "chargement..."; 
            
            yield return null;

        }
    
    }

}
