/*
 * Makes an alien fire on a timer: when canShoot is set, one bullet spawns at the child named
 * sourceShoot and the flag clears; otherwise the call only sets it again.
 */
using UnityEngine;

public class AlienController : MonoBehaviour
{
    public GameObject bulletEnemyPrefab;
    private Transform ejectPosition;
    public int valueDead;   
    public bool canShoot = true;
    void Start()
    {
        ejectPosition = transform.Find("sourceShoot");
        // The 6–20 s delay and 10–20 s period are drawn once here, so each alien keeps a fixed
        // rhythm for its whole life.
        InvokeRepeating("EnemyShoot", Random.Range(6f,20f), Random.Range(10f, 20f));
    }

    // Update is called once per frame
    void Update()
    {
    }

    void EnemyShoot()
    {
        if(canShoot)
        {
            canShoot = false;
            Instantiate(bulletEnemyPrefab, ejectPosition.position, Quaternion.identity);
        }
        else
        {
            canShoot = true;
        }            
    }    
}
