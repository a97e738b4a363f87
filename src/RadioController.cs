/*
 * A radio that replaces the scene's main music with clips from the Resources folder "Remix". On
 * and Off swap between this object and the radioOn object, with DataController's onAir flag
 * recording the state and gating every other action except volume. While on, the title scrolls
 * from spawnPoint to endPoint and restarts; Next and Prev step through clips with wraparound.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RadioController : MonoBehaviour
{
    AudioSource source;
    public AudioSource mainMusic;
    public GameObject radioOn;
    public TextMeshProUGUI title;
    TextMeshProUGUI cloneTitle;
    RectTransform rectTitle;
    private string sourceText;
    public float scrollSpeed = 0.1F;
    public int nbClips;
    public int currentClip;
    public string currentTitle;
    public float speedTitle = 60f;
    RectTransform titleMusique;
    public Image onOff;
    public GameObject spawnPoint;
    public GameObject endPoint;
    public Object[] listClips;
    public AudioSource shipSound;
    private DataController datacontroller;
    string repertoire = "Remix";
    private void Awake()
    {
        rectTitle = title.GetComponent<RectTransform>();
        // Loaded once; this array's order fixes the indices that currentClip walks.
        listClips = Resources.LoadAll(repertoire);
        titleMusique = GameObject.Find("TitreMusique").GetComponent<RectTransform>();
        GameObject findDataController = GameObject.Find("DataController");
        datacontroller = findDataController.GetComponent<DataController>();
    }
    void Start()
    {
        source = GetComponent<AudioSource>();
        source.loop = true;
        mainMusic = GameObject.Find("SoundManager").GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("Volume"))
        {
            source.volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        title.text = "Power off";
        radioOn.SetActive(true);
        // The object starts inactive, so Update only runs after On reactivates it.
        gameObject.SetActive(false);
    }
    private void Update()
    {
        if (datacontroller.onAir)
        {
            rectTitle = title.GetComponent<RectTransform>();
            // Once the title passes endPoint it jumps back to spawnPoint, giving a looping
            // marquee.
            if (rectTitle.transform.position.x > endPoint.transform.position.x)
            {
                rectTitle.transform.Translate(Vector3.left * Time.deltaTime * speedTitle);
            }
            else
            {
                rectTitle.transform.position = new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, spawnPoint.transform.position.z);
            }
        }        
    }
    public void On()
    {
        // nbClips is the last valid index, not a count: 8 loaded clips give 7.
        nbClips = listClips.Length - 1;
        if (!datacontroller.onAir)
        {
            datacontroller.onAir = true;
            radioOn.SetActive(false);
            gameObject.SetActive(true);
            onOff.color = new Color(onOff.color.r, onOff.color.g, onOff.color.b, 1);
            mainMusic.Stop();
            source.clip = Resources.Load<AudioClip>(repertoire + "/" + listClips[currentClip].name);
            title.text = (source.clip).name;
            source.Play();
            // Ship effects are muted while the radio plays; Off restores them to the stored FX
            // volume.
            shipSound.volume = 0;
        }
    }

    public void Off()
    {
        if (datacontroller.onAir)
        {
            datacontroller.onAir = false;
            radioOn.SetActive(true);
            gameObject.SetActive(false);
            onOff.color = new Color(onOff.color.r, onOff.color.g, onOff.color.b, 0);
            source.Stop();
            mainMusic.Play();
            shipSound.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }        
    }

    public void NextMusic()
    {
        if (datacontroller.onAir)
        {
            currentClip++;
            // With nbClips 7, index 7 steps to 8, which exceeds it and wraps to 0.
            if (currentClip > nbClips)
            {
                currentClip = 0;
            }
            source.clip = Resources.Load<AudioClip>(repertoire + "/" + listClips[currentClip].name);
            title.text = (source.clip).name;
            source.Play();
            // The title restarts from spawnPoint so the new name scrolls in from the start.
            rectTitle.transform.position = new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, spawnPoint.transform.position.z);
        }
    }

    public void PrevMusic()
    {
        if (datacontroller.onAir)
        {
            currentClip--;
            if (currentClip < 0)
            {
                // Stepping back from 0 gives -1, which wraps to the last index.
                currentClip = nbClips;
            }
            source.clip = Resources.Load<AudioClip>(repertoire + "/" + listClips[currentClip].name);
            title.text = (source.clip).name;
            source.Play();
            rectTitle.transform.position = new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, spawnPoint.transform.position.z);
        }            
    }

    public void VolumeUp()
    {
        // The check comes before the step, so 0.95 still gets +0.1; AudioSource clamps volume to
        // 0..1.
        if(source.volume < 1)
        {
            source.volume += 0.1f;
        }        
    }

    public void VolumeDown()
    {
        if (source.volume > 0)
        {
            source.volume -= 0.1f;
        }
    }
}
