/*
 * Turns the wave around: when an AlienShoot alien enters this trigger, its parent Wave reverses
 * and steps down, and further entries are ignored for 0.2 s so several aliens touching together
 * count once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bumpers : MonoBehaviour
{
    public bool detect = true;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("AlienShoot"))
        {
            if (detect)
            {
                detect = false;
                collision.GetComponentInParent<Wave>().WaveTouchBumper();
                StartCoroutine(wait());
            }
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(.2f);
        detect = true;
    }    
}
