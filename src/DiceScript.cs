/*
 * Holds a public face number and a Rigidbody field, with no behaviour of its own.
 */
using UnityEngine;

public class DiceScript : MonoBehaviour
{
    public int face;
    
    Rigidbody rb;
}
