/*
 * Moves the object left along its own right axis at moveSpeed while it bobs along its up axis on a
 * sine of elapsed time. The object is destroyed once its base path passes the left screen edge by
 * more than half its width.
 */
using UnityEngine;

public class SineWave : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 3f;
    [SerializeField] private float frequency = 2f;
    [SerializeField] private float magnitude = 1f;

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
        // The check uses pos, the path without the offset, and the world position of the
        // viewport's bottom-left corner taken at Start.
        if (pos.x < left.x - spriteHalfSize.x)
        {
            Destroy(gameObject);
        }
        pos-=transform.right* Time.deltaTime * moveSpeed;
        elapsedTime += Time.deltaTime;
        // The offset is sin(elapsedTime*frequency)*magnitude. For example, with frequency 2 at
        // about 0.785 s the sine is 1, which gives +1 unit.
        transform.position = pos + transform.up * Mathf.Sin(elapsedTime * frequency) * magnitude;
    }
}
