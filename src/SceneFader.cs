using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen fade placed in the title, end and credits scenes: Fade(In) takes the image from
/// clear to black in about a second, before the next scene loads.
/// </summary>
public class SceneFader : MonoBehaviour
{
    public Image fadeOutUIImage;
    public float fadeSpeed = 1f;

    public enum FadeDirection
    {
        In
    }

    public IEnumerator Fade(FadeDirection fadeDirection)
    {
        float alpha = 0f;
        while (alpha < 1f)
        {
            alpha = Mathf.MoveTowards(alpha, 1f, Time.deltaTime * fadeSpeed);
            fadeOutUIImage.color = new Color(0, 0, 0, alpha);
            yield return null;
        }
    }
}
