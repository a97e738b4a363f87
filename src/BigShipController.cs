/*
 * Spawns a big ship at this object's position after a random 15–25 s, then repeatedly at a 30–45 s
 * period drawn once.
 */
using UnityEngine;

public class BigShipController : MonoBehaviour
{
    public GameObject bigShip;
    public GameObject endPoint;

    void Start()
    {
        InvokeRepeating("MoveBigShip", Random.Range(15f, 25f), Random.Range(30f, 45f));
    }
    public void MoveBigShip()
    {
        Instantiate(bigShip, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
    }
}
