/*
 * Builds the victory screen. It prints the player's score and a ten-row high score table read from
 * encrypted preferences, shows and spins the ship model whose name matches the player's ship,
 * reveals the touch prompt after three seconds, and loads the greetings scene on the first key or
 * touch.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class WinController : MonoBehaviour {
    
    private DataController datacontroller;
    public Image progressBar;
    public Text progressText;
    private GameObject score;
    public GameObject touchScreen;
    
    private TextMeshProUGUI hScore;
    private TextMeshProUGUI nhScore;

    private bool testClick;
    private GameObject spawnShipWin;
    public GameObject[] spaceShips;
    void Awake () {

        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        
        touchScreen.SetActive(false);
        score = GameObject.Find("Score");
        // The format pads to six digits, so a score of 420 shows as CREDITS : 000420.
        score.GetComponent<TextMeshProUGUI>().text = "CREDITS : " + datacontroller.score.ToString("000000");
        
        hScore = GameObject.Find("HSCORE").GetComponent<TextMeshProUGUI>();
       
        // Rows use keys built from the index, 0HScore to 9HScore, with matching name and medal
        // keys. The pos tags place score, name and medal at 5%, 25% and 90% of the line. Medal
        // values 1, 2 and 3 each add a sprite, while any other value adds none.
        for (int i = 0; i < 10; i++) {
            hScore.text += "<pos=5%>" + EncryptedPlayerPrefs.GetInt(i + "HScore").ToString("000000") + "<pos=25%>" + EncryptedPlayerPrefs.GetString(i + "HScoreName").ToUpper();
            if(EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 1)
            {
                hScore.text += "<pos=90%><sprite=16>";
            }

            if(EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 2)
            {
                hScore.text += "<pos=90%><sprite=17>";

            }

            if(EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 3)
            {
                hScore.text += "<pos=90%><sprite=18>";
            }
            hScore.text += "<br>";
            
        }

        
    }

    private void Start()
    {
        for (int i = 0; i < spaceShips.Length; i++)
        {
            // Drops the last seven characters of nameShip before comparing it with each prefab
            // name; every match is activated, and the last one is kept for rotation.
            if (datacontroller.nameShip.Substring(0, datacontroller.nameShip.Length - 7) == spaceShips[i].name)
            {
                spawnShipWin = spaceShips[i];
                spawnShipWin.SetActive(true);
            }
        }
        StartCoroutine(startText());
       
    }

    void Update()
    {
        if (Input.anyKey)
        {
            if (testClick == false)
            {
                testClick = true;
                SceneManager.LoadScene("Greetings");
            }
            
        }
    }

    private void FixedUpdate()
    {
        // Rotates 30 degrees per second, around the local forward axis for the object named Tardis
        // and around the vertical axis for all others.
        if (spawnShipWin.name == "Tardis")
        {
            spawnShipWin.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
        }
        else
        {
            spawnShipWin.transform.Rotate(Vector3.up * 30 * Time.deltaTime);
        }
    }

    IEnumerator startText()
    {
        yield return new WaitForSeconds(3f);
        touchScreen.SetActive(true);
    }

}
