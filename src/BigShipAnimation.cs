/*
 * Moves a big ship left at 4 units per second and destroys it once it passes the x of the object
 * named EndBigShip; its sound volume comes from the stored FX volume, or 0.3 if none is stored.
 */
using UnityEngine;

public class BigShipAnimation : MonoBehaviour
{
    public GameObject endPoint;
    AudioSource sound;

    void Awake()
    {
        endPoint = GameObject.Find("EndBigShip");
        sound = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            sound.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else
        {
            sound.volume = 0.3f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * 4f);

        if(transform.position.x < endPoint.transform.position.x)
        {
            Destroy(gameObject);
        }
    }
}
