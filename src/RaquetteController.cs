using UnityEngine;

public class RaquetteController : MonoBehaviour
{
    private float speed=10;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Sets x outright rather than moving toward the cursor. With a 0.02 s fixed step, x is 0.2
        // times the cursor's world x. z is always zero.
        transform.position=new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x * speed * Time.deltaTime,transform.position.y,0.0f);
            
    }
}
