using System.Collections;
using UnityEngine;

/// <summary>
/// On the main camera: shakes it with Perlin noise for a short while, then puts it back where it
/// was.
/// </summary>
public class PerlinShake : MonoBehaviour
{
    public float duration = 0.5f;
    public float magnitude = 0.3f;
    private float elapsed;
    private bool shaking = false;

    public void shakeCam()
    {
        // A new shake while one runs starts its time again from the same resting place.
        elapsed = 0f;
        if (!shaking)
        {
            StartCoroutine(Shake());
        }
    }

    IEnumerator Shake()
    {
        shaking = true;
        Vector3 originalPos = transform.localPosition;
        float seed = Random.value * 100f;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float damper = 1f - Mathf.Clamp01(elapsed / duration);
            float x = (Mathf.PerlinNoise(seed + elapsed * 20f, 0f) * 2f - 1f) * magnitude * damper;
            float y = (Mathf.PerlinNoise(0f, seed + elapsed * 20f) * 2f - 1f) * magnitude * damper;
            transform.localPosition = originalPos + new Vector3(x, y, 0);
            yield return null;
        }

        transform.localPosition = originalPos;
        shaking = false;
    }
}
