/*
 * Runs a demo screen with three concurrent effects. A scroller spawns a letter sprite plus a
 * second copy for each message character, a coroutine types the rows of data word by word, and a
 * cube and a light sweep side to side. The ball's push direction is shared with DetectDirection
 * through DataController.forceBounce and changeDirection: collisions or a repeating timer set the
 * flag, and FixedUpdate applies one push and clears it. Any key loads the scene named in
 * DataController.sceneToLoad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneDemoManager : MonoBehaviour
{
    [SerializeField]
    private GameObject letter, letter2, letter3;

    [SerializeField]
    float waitTime = 0.25f;

    [SerializeField]
    private Sprite[] characters;
    /// <summary>
    /// timer counts up to waitTime between scroller characters; the two Y values are the spawn
    /// heights of the upper and lower copies.
    /// </summary>
    private float timer, firstYpos = 0.2f, secondYpos = -0.6f;
    GameObject myChar;
    GameObject MyUpsideChar;
    int whatChar, charCounter = 0;
    /// <summary>
    /// Static initialisers run before instance ones, so message is already set when this array is
    /// built.
    /// </summary>
    private readonly char[] messageChars = message.ToCharArray();

    char[] printChars;
    int dataLines, dataWords;
    float charSize = 0.3f, lineSpacing = 0.5f;
    string[,] data = {   {"space race","le","quiz retrogaming" },
                             {"concept et graphismes","par","marc dupont" },
                             {"redaction et gameplay","par","luc bernard" },
                             {"code et graphismes","par","sami roche" },
                             {"musique de la demo","par","leo garnier   echo" },
                             {"ne faites pas attention","a cette boing ball","elle est vivante" },
                             {"vive", "le","retrogaming" }};
    /// <summary>
    /// Horizontal bounds shared by the cube and the light.
    /// </summary>
    float cubeMaxX = 8.0f, cubeMinX = -7, cubeDirection = -0.1f;
    float cubeVelocity = 0.5f;
    float cubeRotateVelocity = 1.2f;
    float lightVelocity = 0.5f;
    float lightDirection = -0.2f;
    public float speedTime = 14.0f;
    private static string message = "    bonjour les amis"+
  "      nous esperons que space race le quiz retrogaming vous plait car nous y avons mis tout notre coeur ainsi que notre temps"+
  "      faites passer le message"+
  "      space race le jeu kivoufo"+
  "            et vive le retrogaming"+
    "         ";//here is our string to sin
    public GameObject cube;
    public GameObject bouncingBall;
    public Rigidbody rbBounce;
    public Light pointLight;
    private DataController datacontroller;
    private bool test;
    private AudioSource soundDemo;

    void Start()
    {
        test = true;
        StartCoroutine(TypeWriter());
    }

    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
        soundDemo = gameObject.GetComponent<AudioSource>();
        if (PlayerPrefs.HasKey("Volume"))
        {
            soundDemo.volume = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        else
        {
            soundDemo.volume = 0.4f;
        }
        // Initial push opposite the current forceBounce sign, three times the factor of later
        // pushes.
        rbBounce.AddForce(transform.right * -datacontroller.forceBounce * 3);
        // First call after 2 to 5 seconds, then every 5 seconds, which forces a fresh push even
        // without a collision.
        InvokeRepeating("TestTrue", Random.Range(2f, 5f), 5);
    }

    private void TestTrue()
    {
        datacontroller.changeDirection = true;
    }

    void FixedUpdate()
    {       
        // The flag is consumed here, so a collision or timer tick produces a single push at twice
        // the force.
        if (datacontroller.changeDirection)
        {
            rbBounce.AddForce(transform.right * -datacontroller.forceBounce * 2);
            datacontroller.changeDirection = false;
        }        
    }

    void Update()
    {
        SineText();
        RotateCube();

        if (Input.anyKey)
        {
            // sceneToLoad is read from DataController at the moment of the key press and must
            // already hold a valid scene name.
            SceneManager.LoadScene(datacontroller.sceneToLoad);
        }
    }
    private int SelectChar(char selChar)
    {
        // Maps lowercase letters to sprite indices, so a gives 0 and z gives 25. A space gives
        // -65, and callers skip it through their range check.
        return (int)selChar - 97;
    }

    IEnumerator TypeWriter()
    {
        // Loops forever over the rows of data, printing each row's three strings on consecutive
        // lines, one letter every 0.2 seconds. It then waits 5.5 seconds and returns to the top
        // line. Each string is centred on x = 0; a 10-character string at charSize 0.3 starts at x
        // = -1.5.
        float startLine = -2.6f;
        dataLines = data.GetLength(0);
        dataWords = data.GetLength(1);
        yield return new WaitForSeconds(1);
        while (true)
        {
            for (int y = 0; y < dataLines; y++)
            {
                int i;
                for (i = 0; i < dataWords; i++)
                {
                    printChars = data[y, i].ToCharArray();
                    float startingPoint = data[y, i].Length * charSize / 2 * -1;
                    foreach (char printChar in printChars)
                    {
                        int testPrintChar = SelectChar(printChar);
                        if (testPrintChar >= 0 && testPrintChar <= 26)
                        {
                            GameObject go = Instantiate(letter3, new Vector3(startingPoint, startLine, 0), Quaternion.identity);
                            go.GetComponent<SpriteRenderer>().sprite = characters[testPrintChar];
                            yield return new WaitForSeconds(0.2f);
                        }
                        // Skipped characters still advance the position, which keeps the gaps
                        // between words.
                        startingPoint += charSize;
                    }
                    startLine = startLine - lineSpacing;
                }
                startLine = -2.6f;
                yield return new WaitForSeconds(5.5f);
            }
        }
    }

    private void SineText()
    {        
            // Every waitTime seconds, spawns the next character at x = 9 twice, at firstYpos and
            // at secondYpos. Non-letters only use up the time slot, which leaves gaps. After the
            // last character the index returns to 0 on a later frame, so the message repeats.
            timer += Time.deltaTime;
            if ( timer >= waitTime && charCounter < message.Length)
            {                                
                whatChar = SelectChar(messageChars[charCounter]);
                if (whatChar >= 0 && whatChar <= 26)
                {
                    myChar = Instantiate(letter, new Vector3(9, firstYpos, 0), Quaternion.identity);
                    myChar.GetComponent<SpriteRenderer>().sprite = characters[whatChar];
                    MyUpsideChar = Instantiate(letter2, new Vector3(9, secondYpos, 0), Quaternion.identity);
                    MyUpsideChar.GetComponent<SpriteRenderer>().sprite = characters[whatChar];
                }
                charCounter++;
                timer = 0;
            }
            else
            {
               if (charCounter >=  message.Length)
                {
                    charCounter = 0;
                }
            }    
    }

    private void RotateCube()
    {
        // Each frame's rotation scales with the cube's position plus cubeRotateVelocity and new
        // random factors, which makes the tumble irregular.
        cube.transform.Rotate(new Vector3((cube.transform.position.x + cubeRotateVelocity) * Random.Range(0.5f, 2.5f) * (Time.deltaTime * speedTime), (cube.transform.position.y + cubeRotateVelocity) * Random.Range(1, 2) * (Time.deltaTime * speedTime), (cube.transform.position.z + cubeRotateVelocity) * Random.Range(0.1f, 2.1f) * (Time.deltaTime * speedTime)));
        // Moves 0.1 * 14 = 1.4 units per second at the defaults and pins y and z to 0 and -8. The
        // direction flips once x passes either bound.
        cube.transform.position = new Vector3(cube.transform.position.x + cubeDirection * (Time.deltaTime * speedTime), 0, -8);

        if (cube.transform.position.x <= cubeMinX || cube.transform.position.x >= cubeMaxX)
        {
            cubeDirection = -cubeDirection;
        }

        // The light sweeps the same way at 0.2 * 14 = 2.8 units per second and reverses
        // independently of the cube.
        pointLight.transform.position = new Vector3(pointLight.transform.position.x + lightDirection * (Time.deltaTime * speedTime), 0, -8 );

        if ( pointLight.transform.position.x <= cubeMinX || pointLight.transform.position.x >= cubeMaxX )
        {
            lightDirection = -lightDirection;
        }
    }
}
