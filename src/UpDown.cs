/*
 * Bobs the object up and down around height yPos and raises its sprite sorting order while it
 * rises. Because x and z of pos stay 0, the object is held at x=0 and z=0 apart from the up-axis
 * offset.
 */
using UnityEngine;

public class UpDown : MonoBehaviour
{
    [SerializeField] private float frequency = 2f;
    [SerializeField] private float magnitude = 1f;
    [SerializeField] private float elapsedTime;
    [SerializeField] private float yPos=1f;
    
    private Vector3 pos;
    private Renderer rend;
    private Vector3 lastPos;
    void Start()
    {
        pos.y = yPos;
        rend = GetComponent<Renderer>();
    }
    void Update()
    {
        pos.y = yPos;
        elapsedTime += Time.deltaTime;
        lastPos = transform.position; 
        transform.position = pos + transform.up * Mathf.Sin(elapsedTime * frequency) * magnitude;

        // Compares with last frame's position: rising gives sortingOrder 5, while falling or
        // staying level gives 3.
        if(transform.position.y> lastPos.y)
        {
            rend.sortingOrder = 5;
        }
        else
        {
            rend.sortingOrder = 3;
        }
    }
}
