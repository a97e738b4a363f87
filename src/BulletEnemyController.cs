/*
 * Runs an alien bullet: it is destroyed after destroyTime seconds, and on entering the player
 * ship's trigger it destroys the ship, spawns an explosion and sets the GameManager's dead flag to
 * 1. While dead is 0, its destruction re-arms canShoot on an AlienShoot-tagged object.
 */
using UnityEngine;

public class BulletEnemyController : MonoBehaviour
{
    public float destroyTime = 2f;

    public GameObject shipExplosionPrefab;
    private GameManagerEasterEgg gamemanagereasteregg;

    private void Awake()
    {
        GameObject findGameMgr = GameObject.Find("GameManager");
        gamemanagereasteregg = findGameMgr.GetComponent<GameManagerEasterEgg>();
    }

    private void Start()
    {
        Destroy(gameObject, destroyTime);
    }

    void OnDestroy()
    {
        if(gamemanagereasteregg.dead == 0)
        {
            // FindGameObjectWithTag returns a single tagged object, which need not be the alien
            // that fired this bullet.
            GameObject.FindGameObjectWithTag("AlienShoot").GetComponent<AlienController>().canShoot = true;
        }        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("ShootPlayer"))
        {
            Destroy(collision.gameObject);
            Instantiate(shipExplosionPrefab, collision.transform.position, Quaternion.identity);
            StopAllCoroutines();
            gamemanagereasteregg.dead = 1;                    
            Destroy(gameObject);            
        }
    }
}
