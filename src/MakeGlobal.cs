/*
 * Keeps this GameObject alive across scene loads.
 */
using UnityEngine;

public class MakeGlobal : MonoBehaviour {
    void Awake(){
	DontDestroyOnLoad(transform.gameObject);
    }
}
