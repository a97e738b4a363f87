using UnityEngine;

/// <summary>
/// The player's ship in the shooter bonus (tag ShootPlayer): moves left and right, and fires one
/// bullet at a time; the bullet gives canShoot back when it is destroyed.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float speed = 5f;
    public GameObject bulletPrefab;
    public bool canShoot = true;

    void Update()
    {
        transform.Translate(Vector3.right * Input.GetAxis("Horizontal") * speed * Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Space) && canShoot)
        {
            canShoot = false;
            Instantiate(bulletPrefab, transform.position, Quaternion.identity);
        }
    }
}
