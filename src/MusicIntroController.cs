/*
 * Keeps this music object across scene loads and destroys it once the Menu scene becomes active.
 */
using UnityEngine;

public class MusicIntroController : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void Update(){
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Menu"){
			Destroy(gameObject);
		}
	}
}
