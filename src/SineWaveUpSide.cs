/*
 * Moves like SineWave: it slides left along its right axis and is destroyed past the left screen
 * edge. The sine offset is negated so it moves in opposite phase, and its default magnitude is
 * smaller at 0.6.
 */
using UnityEngine;

public class SineWaveUpSide : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 3f;
    [SerializeField] private float frequency = 2f;
    [SerializeField] private float magnitude = 0.6f;

    private Vector3 pos;
    
    private Vector2 left;
    private Renderer rend;
    private Vector2 spriteHalfSize;

    private float elapsedTime;
    void Start()
    {
        pos = transform.position;
        left = Camera.main.ViewportToWorldPoint(Vector3.zero);
        rend = GetComponent<Renderer>();
        spriteHalfSize = rend.bounds.extents;
    }
    void Update()
    {
        if (pos.x < left.x - spriteHalfSize.x)
        {
            Destroy(gameObject);
        }
        pos-=transform.right* Time.deltaTime * moveSpeed;
        elapsedTime += Time.deltaTime;
        // The -1 flips the phase. When the sine is 1, the object sits 0.6 below its path instead
        // of above it.
        transform.position = pos + transform.up * Mathf.Sin(elapsedTime * frequency) *-1 * magnitude;
        
    }
}
