/*
 * Flips an alien between two sprites: each AnimateAlien call, sent by message from Wave on every
 * step, swaps between the starting sprite and sprite2.
 */
using UnityEngine;

public class AnimationAlien : MonoBehaviour
{
    public Sprite sprite2;
    private Sprite sprite1;
    private void Awake()
    {
        sprite1 = GetComponent<SpriteRenderer>().sprite;
    }

    private void AnimateAlien()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        Sprite sprite = spriteRenderer.sprite == sprite1 ? sprite2 : sprite1;
        spriteRenderer.sprite = sprite;
    } 
}
