/*
 * Runs a decorative background of space traffic: one randomly chosen ship at a time flies from a
 * jittered spawn point to a jittered end point with a flyby sound, while two larger scene ships
 * are switched on after random delays and drift toward their own targets. Start builds the first
 * pair of temporary points and starts the two launch timers. FixedUpdate then does all the
 * movement; when a small ship arrives, it destroys the ship and its points and creates a new pair,
 * so the next step spawns another ship.
 */
using System.Collections;
using UnityEngine;

public class SpaceFlights : MonoBehaviour {
    
    public GameObject spawnPoint;
    private GameObject spawnPointTemp;
    private GameObject endPointTemp;
    public GameObject endPoint;
    public GameObject [] spaceShips;
    private GameObject spaceShip;
    public bool isFlying;
    public AudioSource flyby;
    private Vector3 toTarget;
    public float speed = 0.2f;
    public float reachDist = 1.0f;
    private DataController datacontroller;
    public GameObject destroyerShip;
    public GameObject TrumanBattleship;
    public Transform endspawnpointDestroyer;
    public Transform endspawnpointBattleship;
    public GameObject cubeDestroyer;   
    
    public void Start () {
        // Integer Random.Range excludes its maximum, so each offset is -2, -1, 0 or 1 units on y
        // and on z.
        spawnPointTemp = Instantiate(spawnPoint,new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y+Random.Range(-2,2), spawnPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity );
        endPointTemp = Instantiate(endPoint,new Vector3(endPoint.transform.position.x, endPoint.transform.position.y + Random.Range(-2,2), endPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity );

        // toTarget is computed only here, from the first pair of points, and is used as the facing
        // of every ship spawned later.
        toTarget = endPointTemp.transform.position - spawnPointTemp.transform.position;

        flyby = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            flyby.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else
        {
            flyby.volume = 1;
        }

        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();

        StartCoroutine(LaunchDestroyer());
        StartCoroutine(LaunchBattleship());
    }

    IEnumerator LaunchDestroyer()
    {
        float randEvent = Random.Range(3f, 10f);
        yield return new WaitForSeconds(randEvent);
        destroyerShip.SetActive(true);
    }
    
    IEnumerator LaunchBattleship()
    {
        float randEvent = Random.Range(17f, 35f);
        yield return new WaitForSeconds(randEvent);
        TrumanBattleship.SetActive(true);
    }
    
    public void FixedUpdate()
    {
        if (!isFlying) 
        { 
            // Speed from 0.3 to 1 also sets the pitch below, from 0.2 to 0.9, so faster ships
            // sound higher.
            speed = Random.Range(0.3f, 1);
            // The last shipWin entries are excluded: with 10 prefabs and shipWin 3, only indices 0
            // to 6 can be picked.
            int randShip = Random.Range(0,spaceShips.Length-datacontroller.shipWin);
            isFlying = true;
            spaceShip = Instantiate(spaceShips[randShip], new Vector3(spawnPointTemp.transform.position.x,spawnPointTemp.transform.position.y,spawnPointTemp.transform.position.z), Quaternion.LookRotation(toTarget));
            
            flyby.pitch = speed - 0.1f;
            flyby.Play();
        }
        else
        {
         	// Each step moves the ship a fixed fraction of its remaining distance, so it slows as
         	// it nears the end point; with speed 0.5 and a 0.02 s step it covers 1% of what is
         	// left, and reachDist ends the flight before it would creep on indefinitely.
         	Vector3 targetFly = endPointTemp.transform.position - spaceShip.transform.position;
         	spaceShip.transform.position += targetFly *Time.deltaTime *speed ;

            if (targetFly.magnitude <= reachDist)
            {
                isFlying = false; 
                Destroy(spaceShip);
                Destroy(spawnPointTemp);
                Destroy(endPointTemp);
                flyby.Stop();
                
                spawnPointTemp = Instantiate(spawnPoint,new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y+Random.Range(-2,2), spawnPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity );
                endPointTemp = Instantiate(endPoint,new Vector3(endPoint.transform.position.x, endPoint.transform.position.y + Random.Range(-2,2), endPoint.transform.position.z+ Random.Range(-2,2)), Quaternion.identity );
                WaitSpaceShip();
            }
        }

        // The destroyer and the battleship use the same easing with fixed factors 0.05 and 0.01.
        // They are switched off on arrival rather than destroyed, and each launch coroutine runs
        // once from Start.
        if (destroyerShip.activeSelf)
        {
            Vector3 destroyerFly = endspawnpointDestroyer.position - destroyerShip.transform.position;
            destroyerShip.transform.position += destroyerFly *Time.deltaTime * 0.05f ;
            
            if (destroyerFly.magnitude <= reachDist)
            {
                destroyerShip.SetActive(false);
            }
        }

        if (TrumanBattleship.activeSelf)
        {
            Vector3 battleshipFly = endspawnpointBattleship.position - TrumanBattleship.transform.position;
            TrumanBattleship.transform.position += battleshipFly * Time.deltaTime * 0.01f;

            if (battleshipFly.magnitude <= reachDist)
            {
                TrumanBattleship.SetActive(false);
            }
        }
        // Turns the cube 3 degrees per second around the vertical axis.
        cubeDestroyer.transform.Rotate(Vector3.up * Time.deltaTime * 3);
    }
    
    public IEnumerator WaitSpaceShip() {
        yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
    }
}
