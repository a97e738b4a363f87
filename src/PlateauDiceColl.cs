/*
 * Plays a randomized dice sound through the scene's SoundManager whenever an object named
 * "d6(Clone)" or "Dé(Clone)" collides with this object.
 */
using UnityEngine;

public class PlateauDiceColl : MonoBehaviour {

	private SoundManager soundmanager;

	private void Awake()
	{
		GameObject soundManagerObject = GameObject.Find ("Soundmanager");
		soundmanager = soundManagerObject.GetComponent<SoundManager>();
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.name == "d6(Clone)") {
			soundmanager.RandomizeSfx (soundmanager.diceSound);
		}
		if (collision.gameObject.name == "Dé(Clone)") {
			soundmanager.RandomizeSfx (soundmanager.diceSound);
		}
	}
}
