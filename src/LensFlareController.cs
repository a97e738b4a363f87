using UnityEngine;

public class LensFlareController : MonoBehaviour
{   
    public LensFlare lensFlare;

    // Start is called before the first frame update
    void Start()
    {
        lensFlare = GetComponent<LensFlare>();
        // The method is named by a string: renaming LensFlareBlink silently stops the blinking.
        InvokeRepeating("LensFlareBlink",2.0f,2.0f);
    }

    void LensFlareBlink ()
    {
        lensFlare.brightness = Random.Range(0.89f, 0.95f);
    }
}
