/*
 * Drives the player's bullet, which gets a single upward AddForce and lives destroyTime seconds
 * unless it hits first. Hitting an AlienShoot alien scores by its name, lowers Wave's remaining
 * count and replaces the alien with an explosion; hitting a BigShip scores 500. Points go into the
 * Manager's score field, and the player's canShoot is restored when the bullet is destroyed.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public float force = 600f;
    private Rigidbody2D rb;
    public float destroyTime = 1f;
    public GameObject explosionPrefab;
    Manager manager;
    AudioSource soundBullet;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        GameObject findMgr = GameObject.Find("Manager");
        manager = findMgr.GetComponent<Manager>();
        soundBullet = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            soundBullet.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else
        {
            soundBullet.volume = 0.3f;
        }
    }
    private void Start()
    {
        rb.AddForce(Vector2.up * force);
        // The timed destroy also runs OnDestroy, so a shot that misses still lets the player fire
        // again.
        Destroy(gameObject, destroyTime);
    }

    void OnDestroy()
    {
        // The player can fire again only once this bullet is gone, by hit or by timeout.
        // The player ship may already be gone, shot down or unloaded with the scene.
        GameObject shootPlayer = GameObject.FindGameObjectWithTag("ShootPlayer");
        if (shootPlayer != null)
        {
            shootPlayer.GetComponent<PlayerController>().canShoot = true;
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("AlienShoot"))
        {
            int scoreAlien = 0;
            // Wave names aliens "AlienN-row:R", so the last two characters give the row:
            // "Alien3-row:2" ends in ":2" and scores 100; rows 1 to 5 score 150, 100, 100, 50, 20,
            // and any other suffix scores 0.
            if ((collision.gameObject.name).Substring(collision.gameObject.name.Length-2) == ":1")
            {
                scoreAlien = 150;
            }
            else
            {
                if ((collision.gameObject.name).Substring(collision.gameObject.name.Length - 2) == ":2")
                {
                    scoreAlien = 100;
                }
                else
                {
                    if ((collision.gameObject.name).Substring(collision.gameObject.name.Length - 2) == ":3")
                    {
                        scoreAlien = 100;
                    }
                    else
                    {
                        if ((collision.gameObject.name).Substring(collision.gameObject.name.Length - 2) == ":4")
                        {
                            scoreAlien = 50;
                        }
                        else
                        {
                            if ((collision.gameObject.name).Substring(collision.gameObject.name.Length - 2) == ":5")
                            {
                                scoreAlien = 20;
                            }
                        }
                    }
                }
            }
            // Wave reads this count to speed up the formation and to end the game when it reaches
            // zero.
            var waveAlien = GameObject.Find("Wave").GetComponent<Wave>();
            waveAlien.remainingAliens -= 1;
            Destroy(collision.gameObject);
            // collision.transform is still readable here because Destroy only takes effect at the
            // end of the frame.
            Instantiate(explosionPrefab, collision.transform.position, Quaternion.identity);
            manager.score += scoreAlien;
            Destroy(gameObject);
        }
        else
        {
            if (collision.gameObject.CompareTag("BigShip"))
            {
                // A big ship has a fixed value and leaves the wave's remaining count untouched.
                int scoreBigShip = 500;
                Destroy(collision.gameObject);
                Instantiate(explosionPrefab, collision.transform.position, Quaternion.identity);
                manager.score += scoreBigShip;
                Destroy(gameObject);
            }
        }
    }
}
