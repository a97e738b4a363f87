/*
 * Runs a ship-selection screen. Start shows only the ship whose index is saved in the persistent
 * DataController. NextShip and PrevShip move a wrapping index through spaceShips, and Accepter
 * commits the choice and loads the next scene. Indices at or above maxShip count as locked: the
 * model is hidden, the padlock is shown and the name becomes a localised label. FixedUpdate spins
 * the visible model until a ship is accepted, then lifts it while widening the light, and
 * LoadGameScene shows async load progress in the bar and text.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChoiceShip : MonoBehaviour
{
    public int currentShip;
    public GameObject[] spaceShips;
    public GameObject padLock;
    /// <summary>
    /// Found by object name in Start, so the scene must contain an object named DataController with
    /// this component, or Start throws on the null lookup.
    /// </summary>
    private DataController datacontroller;
    public Image progressBar;
    public Text progressText;
    private TextMeshProUGUI nameShip;
    private AudioSource soundChoice, shipSound, clicSound;
    /// <summary>
    /// False while browsing. Accepter sets it and nothing in this class clears it, so from then on
    /// FixedUpdate lifts the ship instead of rotating it.
    /// </summary>
    bool flyOk;
    public Light ouverture;
    /// <summary>
    /// Number of selectable ships, counted from index 0; computed once in Start.
    /// </summary>
    private int maxShip;
    public GameObject panelErreur;
    public GameObject Compteur;
    public TextMeshProUGUI description;

    void Start()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();

        for (int i = 0; i < spaceShips.Length; i++)
        {
            if (i != datacontroller.nameChoiceShip)
            {
                spaceShips[i].SetActive(false);
            }
        }
        padLock.SetActive(false);

        // soundChoice is the accept sound on this object, while clicSound is the navigation click
        // taken from the object named Canvas.
        soundChoice = GetComponent<AudioSource>();
        clicSound = GameObject.Find("Canvas").GetComponent<AudioSource>();
        // The inspector volume stays unless a saved volume exists.
        if (PlayerPrefs.HasKey("Volume"))
        {
            soundChoice.volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }

        currentShip = datacontroller.nameChoiceShip;
        nameShip = GameObject.Find("NameShip").GetComponent<TextMeshProUGUI>();
        nameShip.text = spaceShips[currentShip].name;
        // The last shipWin entries are locked. For example, 15 ships with shipWin 12 gives maxShip
        // 3, so indices 0 to 2 are selectable and 3 to 14 are locked.
        maxShip = spaceShips.Length - datacontroller.shipWin;

        // The counter is 1-based: index 0 shows as 1/15 for fifteen ships.
        Compteur.GetComponent<TextMeshProUGUI>().text = (currentShip + 1).ToString() + "/" + spaceShips.Length;

        // Each ship object carries a TextMeshProUGUI whose text serves as its description.
        description.text = spaceShips[currentShip].GetComponent<TextMeshProUGUI>().text;
    }

    void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate returns the fixed timestep, so the spin is 30 degrees
        // per second of simulated time. After acceptance the light angle grows by 5 every physics
        // step.
        if (flyOk == false)
        {
            transform.Rotate(Vector3.up * 30 *Time.deltaTime);
            padLock.transform.Rotate(Vector3.up * 30 * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.up * Time.deltaTime);
            ouverture.spotAngle += 5;
        }
    }

    public void NextShip()
    {
        clicSound.Play();

        currentShip = currentShip + 1;
        // Wrapping from the last index to 0 shows ship 0 directly, without a maxShip check.
        if (currentShip == spaceShips.Length)
        {
            currentShip = 0;
            padLock.SetActive(false);
            if (panelErreur.activeSelf == true)
            {
                panelErreur.SetActive(false);
            }            
            // Hides the ship shown before wrapping; if it was locked it is already inactive.
            spaceShips[spaceShips.Length - 1].SetActive(false);
            spaceShips[currentShip].SetActive(true);
            nameShip.text = spaceShips[currentShip].name;
        }
        else
        {
            // Hides the ship one index below, the one shown before this step.
            spaceShips[currentShip - 1].SetActive(false);
            // Locked index: the model stays hidden and the description is cleared. Only the exact
            // localisation value fr selects the French label.
            if (currentShip >= maxShip)
            {                
                if (datacontroller.localisation == "fr")
                {
                    nameShip.text = "bloqué";
                }
                else
                {
                    nameShip.text = "Locked";
                }

                description.text = "";
                spaceShips[currentShip].SetActive(false);
                padLock.SetActive(true);
            }
            else
            {             
                padLock.SetActive(false);
                if (panelErreur.activeSelf == true)
                {
                    panelErreur.SetActive(false);
                }
                spaceShips[currentShip].SetActive(true);
                nameShip.text = spaceShips[currentShip].name;
            }
        }

        Compteur.GetComponent<TextMeshProUGUI>().text = (currentShip + 1).ToString() + "/" + spaceShips.Length;

        // The description is refreshed only for unlocked indices, because locked objects are not
        // meant to expose theirs.
        if (currentShip < maxShip)
        {
            description.text = spaceShips[currentShip].GetComponent<TextMeshProUGUI>().text;
        }
    }

    /// <summary>
    /// Mirrors NextShip. Wrapping from 0 lands on the last index, and that index is checked against
    /// maxShip. With 15 ships and maxShip 3, stepping back from 0 gives index 14, hides ship 0 and
    /// shows the padlock.
    /// </summary>
    public void PrevShip()
    {
        clicSound.Play();

        currentShip = currentShip - 1;
        if (currentShip == -1)
        {
            currentShip = spaceShips.Length - 1;
            spaceShips[0].SetActive(false);
            if (currentShip >= maxShip)
            {
                if (datacontroller.localisation == "fr")
                {
                    nameShip.text = "bloqué";
                }
                else
                {
                    nameShip.text = "Locked";
                }
                description.text = "";
                spaceShips[currentShip].SetActive(false);
                padLock.SetActive(true);
            }
            else
            {
                padLock.SetActive(false);
                if (panelErreur.activeSelf == true)
                {
                    panelErreur.SetActive(false);
                }
                spaceShips[currentShip].SetActive(true);
                nameShip.text = spaceShips[currentShip].name;
            }
        }
        else
        {
            // Hides the ship one index above, the one shown before stepping back.
            spaceShips[currentShip + 1].SetActive(false);
            if (currentShip >= maxShip)
            {
                if (datacontroller.localisation == "fr")
                {
                    nameShip.text = "bloqué";
                }
                else
                {
                    nameShip.text = "Locked";
                }
                spaceShips[currentShip].SetActive(false);
                padLock.SetActive(true);
            }
            else
            {
                padLock.SetActive(false);
                if (panelErreur.activeSelf == true)
                {
                    panelErreur.SetActive(false);
                }
                spaceShips[currentShip].SetActive(true);
                nameShip.text = spaceShips[currentShip].name;
            }
        }

        Compteur.GetComponent<TextMeshProUGUI>().text = (currentShip + 1).ToString() + "/" + spaceShips.Length;
        
        if (currentShip < maxShip)
        {
            description.text = spaceShips[currentShip].GetComponent<TextMeshProUGUI>().text;
        }
    }

    /// <summary>
    /// Picking a locked ship shows the error panel for two seconds; stopping AfficheErreur by name
    /// restarts that timer on repeated clicks and leaves a pending scene load running.
    /// </summary>
    public void Accepter()
    {
        // On a locked index nothing in DataController changes; only the error panel appears.
        if (currentShip >= maxShip)
        {
            StopCoroutine("AfficheErreur");
            StartCoroutine("AfficheErreur");
        }
        else
        {
            // The button is found by name and disabled so that a second click cannot start another
            // load.
            GameObject.Find("Accepter").GetComponent<Button>().interactable = false;

            // DataController keeps this object name with the _Player suffix across the scene
            // change, because DataController.Start marks itself DontDestroyOnLoad.
            datacontroller.nameShip = spaceShips[currentShip].name + "_Player";
            soundChoice.Play();
            shipSound = spaceShips[currentShip].GetComponent<AudioSource>();
            if (PlayerPrefs.HasKey("VolumeFX"))
            {
                shipSound.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
            }
            shipSound.Play();
            // From here FixedUpdate lifts the model during the two-second wait inside
            // LoadGameScene.
            flyOk = true;
            // Saved both to preferences and to the live DataController. DataController.Start reads
            // the same key on the next launch.
            EncryptedPlayerPrefs.SetInt("nameChoiceShip", currentShip);
            datacontroller.nameChoiceShip = currentShip;
            StartCoroutine(LoadGameScene("SpaceMain"));
        }
    }

    /// <summary>
    /// Started by name so that Accepter can stop it by name; StopCoroutine with a string only
    /// affects coroutines started with a string. The wait uses scaled time.
    /// </summary>
    private IEnumerator AfficheErreur()
    {
        panelErreur.SetActive(true);

        yield return new WaitForSeconds(2);

        panelErreur.SetActive(false);
    }

    public void Retour()
    {
        // Disabling the button first stops repeated clicks from queuing a second load.
        GameObject.Find("Retour").GetComponent<Button>().interactable = false;
        StartCoroutine(LoadGameScene("Options"));
    }

    IEnumerator LoadGameScene(string sceneToLoad)
    {
        // The two-second wait comes before loading starts, so the accept sound and lift animation
        // play in this scene.
        yield return new WaitForSeconds(2);
        var operation = SceneManager.LoadSceneAsync(sceneToLoad);

        while (!operation.isDone)
        {
            // AsyncOperation.progress stops at 0.9 until the scene activates, so dividing by 0.9
            // fills the bar completely at that point. For example, 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            progressBar.fillAmount = progress;

            // The label is rewritten every frame until the load finishes.
            if (datacontroller.localisation == "fr")
            {
                progressText.text = "chargement...";
            }
            else
            {
                progressText.text = "loading...";
            }

            yield return null;
        }
    }
}
