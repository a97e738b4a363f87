/*
 * Waits for any key, then loads the Menu scene asynchronously, filling a progress bar and showing
 * a loading label in French or English based on DataController's localisation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using System.Collections;

public class PlayVideoPlayer : MonoBehaviour
{
	public Image progressBar;
	public TextMeshProUGUI progressText;
	private bool testClick;
	private DataController datacontroller;

	void Start()
	{
		GameObject dataControllerObject = GameObject.Find ("DataController");
		datacontroller = dataControllerObject.GetComponent<DataController>();
	}
	void Update()
	{
		// testClick lets only the first key press start the load.
		if (Input.anyKey && (testClick == false)) {
			testClick = true;
			StartCoroutine (LoadGameScene ());
		}
	}
	IEnumerator LoadGameScene ()
	{
		var operation = SceneManager.LoadSceneAsync ("Menu");
		while (!operation.isDone) {
			// Async loading reports at most 0.9 until activation, so dividing by 0.9 maps it to
			// 0..1; a progress of 0.45 shows the bar half full.
			float progress = Mathf.Clamp01 (operation.progress / 0.9f);
			progressBar.fillAmount = progress;

			if (datacontroller.localisation == "fr")
			{
				progressText.text = "CHARGEMENT...";
			}
			else
			{
				progressText.text = "LOADING...";
			}
			yield return null;
		}
	}
}
