/*
 * Destroys its GameObject after five seconds of scaled game time.
 */
using UnityEngine;

public class Typewriter : MonoBehaviour
{
    private float timeToLive=5f;
    void Update()
    {
        timeToLive -= Time.deltaTime;
        if (timeToLive <= 0f) 
            Destroy(gameObject);
    }
}
