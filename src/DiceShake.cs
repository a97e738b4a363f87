/*
 * Spins the object with a random tumbling motion. Each time it is enabled it draws new base angles
 * (10 to 26) and speeds (0 to 10). Every physics step then sets an absolute rotation from elapsed
 * game time.
 */
using UnityEngine;

public class DiceShake : MonoBehaviour
{
    public float speedX;
    public float speedY;
    public float speedZ;

    public float maxRotationX;
    public float maxRotationY;
    public float maxRotationZ;

    void OnEnable()
    {
        maxRotationX=Random.Range(10f,26);
        maxRotationY=Random.Range(10f,26);
        maxRotationZ=Random.Range(10f,26);

        speedX=Random.Range(0f,10);
        speedY=Random.Range(0f,10);
        speedZ=Random.Range(0f,10);
    }
    void FixedUpdate()
    {

        // Each angle grows linearly with Time.time. For example, base 20 and speed 5 at 2 s give
        // 20+20*2*5=220 degrees.
        transform.rotation = Quaternion.Euler(maxRotationX+maxRotationX*Time.time*speedX, maxRotationY+maxRotationY*Time.time*speedY, maxRotationZ+maxRotationZ*Time.time*speedZ);
    }
}
