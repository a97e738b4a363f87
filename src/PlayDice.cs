/*
 * Throws a physics die from the spawnPoint object and watches it until it stops. FixedUpdate marks
 * the roll finished once the rigidbody's speed is exactly zero while no ship move is running.
 * Update then rethrows if DataController's diceValue is still 0. Otherwise it shows the value as
 * floating text for two seconds, plays the ship sound and sets moveSpaceship. LanceMonDice must
 * run first, since it creates the rigidbody that FixedUpdate reads.
 */
using UnityEngine;
using TMPro;
using System.Collections;

public class PlayDice : MonoBehaviour
{
	private	bool										diceEnd;
	private DataController								datacontroller;
	private SoundManager								soundmanager;
	private GameObject									dice;
	public GameObject									monDice;
	public GameObject									diceLance;
	private Rigidbody									rbDice;
	private bool										diceRoll;
	private GameObject									diceNumberObject = null;
	public GameObject									diceNumber;
	public	Transform									spawnDiceNumber;
	private	GameObject									spawnPoint;

	private void Awake()
	{
		GameObject dataControllerObject = GameObject.Find ("DataController");
		datacontroller = dataControllerObject.GetComponent<DataController>();
		GameObject soundManagerObject = GameObject.Find ("Soundmanager");
		soundmanager = soundManagerObject.GetComponent<SoundManager>();
		dice = GameObject.Find ("d6");
	}

	void FixedUpdate()
	{
		if (diceRoll && datacontroller.moveSpaceship == false) {
			// Compared with exactly zero, so the roll ends only once the body has fully stopped.
			if (rbDice.velocity.magnitude == 0) {
				diceEnd = true;
			}
		}
	}
	void Update()
	{
		if (diceEnd && diceRoll) {
			// A diceValue still at 0 starts a fresh throw instead of showing a result.
			if (datacontroller.diceValue == 0) {
				diceEnd = false;
				LanceMonDice ();
			} else {
				diceNumberObject = Instantiate (diceNumber, new Vector3 (diceLance.transform.position.x, diceLance.transform.position.y, diceLance.transform.position.z), Quaternion.Euler (new Vector3 (0f, 180f, 0f)));
				diceNumberObject.transform.LookAt (Camera.main.transform);
				StartCoroutine (DiceNumberAppear ());
				soundmanager.PlaySingle (soundmanager.shipSound);
				datacontroller.moveSpaceship = true;
				diceEnd = false;
				diceRoll = false;
				datacontroller.pointsDeItem = 1.0f;
			}
		}
	}
	IEnumerator DiceNumberAppear()
	{
		diceNumberObject.GetComponentInChildren<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
		diceNumberObject.GetComponentInChildren <TextMeshPro> ().text = datacontroller.diceValue.ToString();
		yield return new WaitForSeconds (2);
		Destroy (diceNumberObject);
	}
	Vector3 Force()
	{
		Vector3 unitVector = Vector3.zero + new Vector3( 2 + 7*Random.value, 0.5f + 4*Random.value, -2-3*Random.value);
		// The random vector has x in 2..9, y in 0.5..4.5 and z in -5..-2. Lerp with t of 1 returns
		// it unchanged, and the negative factor reverses it. The speed lies between 35 and 134,
		// since Range(80,100) yields 80..99.
		return Vector3.Lerp(spawnPoint.transform.position, unitVector, 1).normalized * (-35 - (Random.value*Random.Range(80,100)));
	}
	public void LanceMonDice()
	{
		spawnPoint = GameObject.Find("spawnPoint");
		if (diceLance != null)
		{
			// Removes the previous throw so only one thrown die exists at a time.
			Destroy(diceLance);
		}
		diceLance = Instantiate(monDice, spawnPoint.transform.position, Random.rotation);
		diceLance.transform.Rotate(Random.onUnitSphere);
		rbDice = diceLance.GetComponent<Rigidbody>();
		rbDice.AddForce(Vector3.up, ForceMode.Impulse);
		rbDice.AddTorque(new Vector3(-300f * Random.value * monDice.transform.localScale.magnitude, -300f * Random.value * monDice.transform.localScale.magnitude, -300f * Random.value * monDice.transform.localScale.magnitude), ForceMode.Impulse);
		rbDice.velocity = Force();
		// Hides the d6 object found in Awake while the thrown copy rolls.
		dice.SetActive(false);
		diceRoll = true;
	}
	void On(Collision collision) {

	}
}
