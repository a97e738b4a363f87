/*
 * Animates the menu backdrop and shows saved progress. Awake reads the persistent DataController,
 * fills the high-score table, copies saved life, hack and time upgrade levels into DataController,
 * and starts two coroutines: one cycles the high-score panel, the other shows the question count.
 * Start picks jittered start and end points and schedules two large ships. FixedUpdate then flies
 * one random small ship at a time from start to end, recreating both points after each arrival,
 * while also moving the two large ships once they are active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Assertions;

public class MenuScreenController : MonoBehaviour
{
    /// <summary>
    /// Randomized for each ship in FixedUpdate, so this value only matters before the first launch.
    /// </summary>
    public float speed = 1.0f;
    public GameObject spawnPoint;
    private GameObject spawnPointTemp;
    public GameObject endPoint;
    private GameObject endPointTemp;
    public float reachDist = 1.0f;
    public GameObject[] spaceShips;
    private GameObject spaceShip;
    public bool isFlying = false;
    public AudioSource flyby;
    private DataController datacontroller;
    public GameObject PanelHGSCMenu;
    public TextMeshProUGUI hScore;
    public TextMeshProUGUI nb_Questions;
    /// <summary>
    /// Direction from the first start point to the first end point, computed once in Start and used
    /// as every ship's spawn rotation.
    /// </summary>
    Vector3 toTarget;
    public GameObject destroyerShip;
    public GameObject TrumanBattleship;
    public Transform endspawnpointDestroyer;
    public Transform endspawnpointBattleship;

    private void Awake()
    {
        //Récupère le gameObject dataController
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
 
        PanelHGSCMenu.SetActive(false);


        //Affiche les hscore depuis le playerprefs
        for (int i = 0; i < 10; i++)
        {
            hScore.text += "<pos=5%>" + EncryptedPlayerPrefs.GetInt(i + "HScore").ToString("000000") + "<pos=25%>" + EncryptedPlayerPrefs.GetString(i + "HScoreName").ToUpper();
            if (EncryptedPlayerPrefs.GetInt(i + "HMedalScore") == 1)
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

            //LifePlayerPrefs
            if (PlayerPrefs.HasKey("LifeLevel"))
            {
                // Saved upgrade levels override DataController's values only when the key exists;
                // otherwise its own defaults stay.
                datacontroller.cristauxCount = EncryptedPlayerPrefs.GetInt("LifeLevel");
            }
            //Hack PlayerPrefs
            if (PlayerPrefs.HasKey("HackLevel"))
            {
                datacontroller.hackNb = EncryptedPlayerPrefs.GetInt("HackLevel");
            }
            //Temps PlayerPrefs
            if (PlayerPrefs.HasKey("TimeLevel"))
            {
                datacontroller.TimeLevel = EncryptedPlayerPrefs.GetInt("TimeLevel");
                // Each level adds 15 seconds: level 1 gives 31 and level 5 gives 91, while levels
                // 0 and 6 leave timeAnswer unchanged.
                switch (datacontroller.TimeLevel)
                {
                    case 0:
                        break;
                    case 1:
                        datacontroller.timeAnswer = 31;
                        break;
                    case 2:
                        datacontroller.timeAnswer = 46;
                        break;
                    case 3:
                        datacontroller.timeAnswer = 61;
                        break;
                    case 4:
                        datacontroller.timeAnswer = 76;
                        break;
                    case 5:
                        datacontroller.timeAnswer = 91;
                        break;
                    case 6:
                        break;
                }

            }

        }
        
        StartCoroutine(HGSCScreenSaver());
        StartCoroutine(Affiche_NB_Questions());
    }

    /// <summary>
    /// Overwrites all ten high-score slots with a score of 1000, a default name, level 0 and no
    /// medal. It also sets ShipWin to 12 in prefs and on DataController, then redraws the table.
    /// </summary>
    public void ResetPrefs()
    {
        //Remet les meilleurs scores à 0
        for (int i = 0; i < 10; i++)
        {
            EncryptedPlayerPrefs.SetInt(i + "HScore", 1000);
            EncryptedPlayerPrefs.SetString(i + "HScoreName", "SPACE RACE QUIZ");
            EncryptedPlayerPrefs.SetInt(i + "HLevelScore", 0);
            EncryptedPlayerPrefs.SetInt(i + "HMedalScore", 0);
        }

        EncryptedPlayerPrefs.SetInt("reset",1);
        EncryptedPlayerPrefs.SetInt("ShipWin",12);
        datacontroller.shipWin = 12;

        // Cleared first because Awake appends to the table text, and redrawing without clearing
        // would stack a second table under the first.
        hScore.text="";
        //Affiche les hscore depuis le playerprefs
        for (int i = 0; i < 10; i++)
        {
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

    }

    

IEnumerator Affiche_NB_Questions()
    {
        // The count is read from DataController half a second after Awake, not at once.
        yield return new WaitForSeconds(.5f);
        nb_Questions.text = datacontroller.cartesNb.ToString()+" Questions";
    }


    /// <summary>
    /// Runs in a 50-second loop: the panel shows 10 s after start, hides 20 s later, stays hidden
    /// for 20 s, and then the coroutine restarts itself.
    /// </summary>
    IEnumerator HGSCScreenSaver() {
        yield return new WaitForSeconds(10);
        PanelHGSCMenu.SetActive(true);
        yield return new WaitForSeconds(20);
        PanelHGSCMenu.SetActive(false);
        yield return new WaitForSeconds(20);
        StartCoroutine(HGSCScreenSaver());
    }

    public void Start()
    {
        // The integer Random.Range excludes its upper bound, so the start point's height shifts by
        // -20 to 19 and its depth by -2 to 1.
        spawnPointTemp = Instantiate(spawnPoint, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y+ Random.Range(-20,20), spawnPoint.transform.position.z + Random.Range(-2, 2)), Quaternion.identity);
        endPointTemp = Instantiate(endPoint, new Vector3(endPoint.transform.position.x, endPoint.transform.position.y + Random.Range(-2, 2), endPoint.transform.position.z + Random.Range(-2, 2)), Quaternion.identity);

        toTarget = endPointTemp.transform.position - spawnPointTemp.transform.position;
        flyby = this.gameObject.GetComponent<AudioSource>();

        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            flyby.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        } else {
            flyby.volume = 1;
        }

        StartCoroutine(LaunchDestroyer());
        StartCoroutine(LaunchBattleship());
    }

    IEnumerator LaunchDestroyer() {
        // The float Random.Range is inclusive, so the destroyer appears between 17 and 35 seconds
        // after Start.
        yield return new WaitForSeconds(Random.Range(17f,35f));
        destroyerShip.SetActive(true);
    }
IEnumerator LaunchBattleship() {
        yield return new WaitForSeconds(Random.Range(3f,10f));
        TrumanBattleship.SetActive(true);
    }
    public void FixedUpdate() {
        
    
       
    
        // Launches a new ship only when none is flying, so at most one small ship exists at a
        // time.
        if (isFlying == false){
            speed = Random.Range(0.3f,1.0f);
            // Only the first Length - shipWin prefabs can be picked: with 20 prefabs and shipWin
            // 12, indices 0 to 7.
            int random = Random.Range(0,spaceShips.Length - datacontroller.shipWin);
            isFlying = true;
                spaceShip = Instantiate(spaceShips[random], new Vector3(spawnPointTemp.transform.position.x, spawnPointTemp.transform.position.y, spawnPointTemp.transform.position.z), Quaternion.LookRotation(toTarget));
                // Pitch tracks speed, so the 0.3 to 1.0 speed range gives a flyby pitch of 0.2 to
                // 0.9.
                flyby.pitch = speed-0.1f;
                flyby.Play();
        }
        else {
            Vector3 targetDir = endPointTemp.transform.position - spaceShip.transform.position;

            // Moving by a fraction of the remaining offset makes the ship slow as it nears the
            // end. In FixedUpdate, Time.deltaTime equals the fixed step, so at speed 0.5 and a
            // 0.02 s step it covers 1% of the gap each step.
            spaceShip.transform.position += targetDir * Time.deltaTime * speed;

            // Arrival means coming within reachDist, since the proportional step never lands
            // exactly on the target.
            if (targetDir.magnitude <= reachDist) {
                    isFlying = false;
                    Destroy(spaceShip);
                    Destroy(spawnPointTemp);
                    Destroy(endPointTemp);
                    flyby.Stop();

                    // Fresh jittered points for the next ship; the flag reset above makes the next
                    // step launch it.
                    spawnPointTemp = Instantiate(spawnPoint, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y+ Random.Range(-20,20), spawnPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity);
                    endPointTemp = Instantiate(endPoint, new Vector3(endPoint.transform.position.x, endPoint.transform.position.y + Random.Range(-2, 2), endPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity);

                    waitSpaceShip();
            }
        }

        if (destroyerShip.activeSelf) {
            Vector3 targetDir = endspawnpointDestroyer.position - destroyerShip.transform.position;
            // Same proportional approach with a factor of 0.05 per second, so the destroyer
            // crosses much more slowly than the small ships.
            destroyerShip.transform.position += targetDir * Time.deltaTime * 0.05f;  
            if (targetDir.magnitude <= reachDist) {
                destroyerShip.SetActive(false);
            }  
        }

        if (TrumanBattleship.activeSelf) {
            Vector3 targetDir = endspawnpointBattleship.position - TrumanBattleship.transform.position;
            // Same approach with a factor of 0.01 per second; the battleship is the slowest mover
            // and is deactivated within reachDist.
            TrumanBattleship.transform.position += targetDir * Time.deltaTime * 0.01f;  
            if (targetDir.magnitude <= reachDist) {
                TrumanBattleship.SetActive(false);
            }  
        }
    }

    public IEnumerator waitSpaceShip()
    {
        yield return new WaitForSeconds(Random.Range(1,4));
    }

    /// <summary>
    /// Manual toggles; the HGSCScreenSaver loop keeps running and will change the panel again on
    /// its own schedule.
    /// </summary>
    public void CloseHGSC()
    {
        PanelHGSCMenu.SetActive(false);
    }
    public void OpenHGSC()
    {
        PanelHGSCMenu.SetActive(true);
    }


}
