/*
 * Drives the game-over screen. Awake reads the run's score and ship name from the persistent
 * DataController, builds the ten-row high-score table from encrypted prefs, and spawns the chosen
 * ship under a moving anchor. The "touch to continue" prompt appears three seconds later, and any
 * key then returns to the Greetings scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class LooseController : MonoBehaviour
{
    private DataController datacontroller;

    public Image progressBar;
    public Text progressText;
    private GameObject score;
    public GameObject touchScreen;
    private TextMeshProUGUI hScore;
    private TextMeshProUGUI nhScore;
    private bool testClick = false;
    public GameObject spawnShipLoose;
    private GameObject shipInst;
    

    void Awake ()
    {
        //load data
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();

        //Virer consigne et afficher score et HSCORE
        touchScreen.SetActive(false);
        score = GameObject.Find("Score");
        // Pads the score to six digits, so 1234 shows as 001234.
        score.GetComponent<TextMeshProUGUI>().text = "CREDITS : " + datacontroller.score.ToString("000000");
        hScore = GameObject.Find("HSCORE").GetComponent<TextMeshProUGUI>();
        for (int i = 0; i < 10; i++)
        {
            // Each row uses TextMeshPro pos tags for columns; a stored medal of 1, 2 or 3 adds
            // sprite 16, 17 or 18 at 90%, and any other value adds no icon.
            hScore.text += "<pos=5%>" + EncryptedPlayerPrefs.GetInt(i + "HScore").ToString("000000") + "<pos=25%>" + EncryptedPlayerPrefs.GetString(i + "HScoreName").ToUpper();
            if (EncryptedPlayerPrefs.GetInt(i + "HMedalScore")== 1)
            {
                hScore.text += "<pos=90%><sprite=16>";
            }
            if (EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 2)
            {
                hScore.text += "<pos=90%><sprite=17>";
            }
            if (EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 3)
            {
                hScore.text += "<pos=90%><sprite=18>";
            }
            hScore.text += "<br>";
        }
        // The prefab path comes from DataController.nameShip, so a ship must exist under
        // Resources/Ships with exactly that name.
        shipInst = Resources.Load<GameObject>("Ships/"+datacontroller.nameShip);
        Instantiate(shipInst, spawnShipLoose.transform);
    }

    void Start()
    {
        StartCoroutine(startText());
    }


    void Update()
    {
        // testClick makes the scene load start only once while a key stays held over the frames
        // before the switch.
        if(Input.anyKey && !testClick)
        {
            testClick = true;
            SceneManager.LoadScene("Greetings");
        }
        // Translate works in local space by default, so the anchor and the ship under it drift one
        // unit per second along their own forward axis.
        spawnShipLoose.transform.Translate(new Vector3(0,0,1) * Time.deltaTime);
    }

    IEnumerator startText(){
        yield return new WaitForSeconds(3);
        touchScreen.SetActive(true);
    }

}
