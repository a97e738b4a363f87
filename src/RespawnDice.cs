/*
 * Sends any collider entering this 3D trigger back to the spawnDice position.
 */
using UnityEngine;

public class RespawnDice : MonoBehaviour
{
    public GameObject spawnDice;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        other.transform.position = new Vector3(spawnDice.transform.position.x, spawnDice.transform.position.y, spawnDice.transform.position.z);
    }
}
