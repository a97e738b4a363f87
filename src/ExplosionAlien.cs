/*
 * Removes the explosion after a delay: the coroutine waits delayExplosion, then schedules
 * destruction delayExplosion later, so with 0.2 the object lasts about 0.4 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExplosionAlien : MonoBehaviour
{
    [SerializeField]
    private float delayExplosion = 0.2f;
    private SpriteRenderer sr;
    private AudioSource audioSource;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        audioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        StartCoroutine(DestroyExplosion());
    }

    IEnumerator DestroyExplosion()
    {
        yield return new WaitForSeconds(delayExplosion);
        Destroy(this.gameObject, delayExplosion);
    }
}
