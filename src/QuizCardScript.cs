/*
 * Runs one quiz card: it reads shared game state from a DataController found by name, fills the
 * question and four answer labels, and reacts to an answer click, a timer expiry or item effects.
 * Update works in three guarded blocks: a one-time setup when isface is raised and isfacedone is
 * clear, a timeout block once timerRep drops below zero, and an answer block once playCard is true
 * and Reponse has set rep. Results go back into DataController (score, crystals, flags) and are
 * shown by fading overlay images and spawning a points label. Continue, called after the answer,
 * uses those flags to choose the next step through PathFollowers: another card, a ship move, the
 * dice, the boss sequence or a loss. It then destroys this card object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Lives on a spawned card object and depends on scene objects found by exact name (DataController,
/// Soundmanager, SpawnRep1 to 4, Reponse1 to 4, Indice, HackPanel, Cristal and others), so renaming
/// any of them breaks the lookups below.
/// </summary>
public class QuizCardScript : MonoBehaviour
{
    /// <summary>
    /// Shared game state, looked up once in Awake; every block of Update and Continue reads and
    /// writes its flags.
    /// </summary>
    private DataController datacontroller;
    private SoundManager soundmanager;
    private PathFollowers pathfollowers;
    /// <summary>
    /// Set true by Reponse when an answer button is clicked and cleared by Update once that answer
    /// is scored, so one click is scored exactly once.
    /// </summary>
    bool rep;
    /// <summary>
    /// UI objects looked up by name in Update's setup block and filled by LoadCard; feedbackObj's
    /// text stays hidden until an answer or a timeout.
    /// </summary>
    private GameObject questionObj;
    private GameObject reponse1Obj;
    private GameObject reponse2Obj;
    private GameObject reponse3Obj;
    private GameObject reponse4Obj;
    private GameObject feedbackObj;
    /// <summary>
    /// Position 1 to 4 of the clicked answer, parsed by Reponse from the button name; stays 0 until
    /// a click, and then no id matches in the answer block.
    /// </summary>
    int repIndex;

    /// <summary>
    /// Prefab with a TextMeshPro label; its text is set to the points won, and a copy is spawned
    /// under the chosen answer's spawn point and destroyed one second later.
    /// </summary>
    public GameObject PointsWin;
    /// <summary>
    /// Parents for the spawned points label, one per answer position, looked up by name in Awake.
    /// </summary>
    private Transform SpawnRep1;
    private Transform SpawnRep2;
    private Transform SpawnRep3;
    private Transform SpawnRep4;
    /// <summary>
    /// Ids of the answers shown in positions 1 to 4, set by LoadCard; comparing them with
    /// DataController.correctRep tells which position holds the right answer.
    /// </summary>
    int reponse1Id;
    int reponse2Id;
    int reponse3Id;
    int reponse4Id;

    /// <summary>
    /// Passed as aTime to FadeTo; because FadeTo stops at t = 0.5, a value of 2.5 makes each
    /// overlay fade last about 1.25 seconds.
    /// </summary>
    float speedFade = 2.5f;

    /// <summary>
    /// Overlays faded in over the answer at the same position to mark it as the correct one, after
    /// both a click and a timeout.
    /// </summary>
    public GameObject repGood1;
    public GameObject repGood2;
    public GameObject repGood3;
    public GameObject repGood4;

    /// <summary>
    /// Overlays faded in over the clicked position when the click was wrong.
    /// </summary>
    public GameObject repBad1;
    public GameObject repBad2;
    public GameObject repBad3;
    public GameObject repBad4;

    /// <summary>
    /// Set true when a hint item shows the card image in Indice during setup, and reset to false at
    /// the end of Continue.
    /// </summary>
    public bool imageOn;

    /// <summary>
    /// Answer positions that a hint item may still eliminate. It starts as 1 to 4 in Awake, and the
    /// correct position plus each eliminated position are removed, so no position is eliminated
    /// twice.
    /// </summary>
    public List<int> tabHackBadAnswer; 

    /// <summary>
    /// When true, the elimination loop in Update skips removing the correct answer's position from
    /// tabHackBadAnswer.
    /// </summary>
    public bool badAnswerAlreadyChooseOnce; // pour ne pas chosir 2 mauvaise réponses dans le même deck

    /// <summary>
    /// Buttons under HackPanel, fetched again each time they are enabled or disabled; the array
    /// holds Button components, which the foreach loops cast back to Button.
    /// </summary>
    public Component[] hackCards; 
    GameObject continueObj;

    public GameObject timerCarte; // le timer
    private PerlinShake camShake; // chaud pour le shake de la carte quand mauvaise reponse

        /// <summary>
        /// Fourth child (index 3) of each answer object, looked up after every card load;
        /// eliminating an answer sets this image's alpha to 1 so it covers that answer.
        /// </summary>
        GameObject supans1;
        GameObject supans2;
        GameObject supans3;
        GameObject supans4;

       /// <summary>
       /// Looked up by name in the answer block and deactivated once the answer has been scored.
       /// </summary>
       public GameObject hideCard;

       /// <summary>
       /// Copied from PathFollowers in Awake, so it refers to the same effect object that Continue
       /// hides and shows through pathfollowers.
       /// </summary>
       public GameObject hackPerteEffect;

    /// <summary>
    /// Finds every collaborator by name or tag before any Update runs; if any of these objects is
    /// missing, the GetComponent call on it throws. It also stops the ship sound, resets nbAnsSupp
    /// and gives this card a fresh elimination list.
    /// </summary>
    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();

        GameObject GoSoundManager = GameObject.Find("Soundmanager");
        soundmanager = GoSoundManager.GetComponent<SoundManager>();

        GameObject GoPlayer = GameObject.FindGameObjectWithTag("Player");
        pathfollowers = GoPlayer.GetComponent<PathFollowers>();

       

        // Spawn points are looked up by exact name, so only one object of each name should be
        // active in the scene.
        SpawnRep1 = GameObject.Find("SpawnRep1").GetComponent<Transform>();
        SpawnRep2 = GameObject.Find("SpawnRep2").GetComponent<Transform>();
        SpawnRep3 = GameObject.Find("SpawnRep3").GetComponent<Transform>();
        SpawnRep4 = GameObject.Find("SpawnRep4").GetComponent<Transform>();

        if (datacontroller.isEndWin == true)
        {
            datacontroller.isEndWin = true;
            datacontroller.endGame = false;
        }
        soundmanager.StopSingle(soundmanager.shipSound);

        camShake = Camera.main.GetComponent<PerlinShake>();
        // A new list for each card instance, so eliminations made on an earlier card never carry
        // over.
        tabHackBadAnswer = new List<int>(new int[] {1,2,3,4});

        // Cleared for every new card.
        datacontroller.nbAnsSupp = 0;

        hackPerteEffect = pathfollowers.hackPerteEffect;
    }

    /**** Chercher un objet innactif ***/

    private GameObject FindInActiveObjectByName(string name)
    {
        // Resources.FindObjectsOfTypeAll also returns inactive objects and loaded assets, which
        // GameObject.Find does not; the hideFlags check drops objects that Unity marks as hidden
        // or internal. The loop returns the first Transform whose name matches, or null when none
        // does.
        Transform[] objs = Resources.FindObjectsOfTypeAll<Transform>();
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].hideFlags == HideFlags.None)
            {
                if (objs[i].name == name)
                {
                    return objs[i].gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps a reference to the spawned timer only while TimeLevel is below 6; Continue looks it up
    /// again by the same name before destroying it.
    /// </summary>
    void Start()
    {
 
        if (datacontroller.TimeLevel < 6)
        {
            timerCarte = GameObject.Find("Timer(Clone)");
        }
    }

    /// <summary>
    /// Makes every Button under HackPanel interactable, but only while the player holds at least
    /// one hack; with hackNb at 0 the buttons keep their current state. The answer block turns them
    /// all off again after a click.
    /// </summary>
    private void SetInteractableHack()
    {
        if (datacontroller.hackNb > 0)
        {
            hackCards = GameObject.Find("HackPanel").GetComponentsInChildren<Button>();


            foreach (Button hackcard in hackCards)
            {
                hackcard.interactable = true;
            }


        }
    }

    // Update is called once per frame
    void Update()
    {

        /****  adapter chaque carte a sa question et ses eventuelles reponses ****/  

        if (datacontroller.isface && !datacontroller.isfacedone) 
        {
            // Setup runs once per card face. It needs isface, set by other code, and a clear
            // isfacedone; it then sets isfacedone so later frames skip it until Continue clears
            // the flag for the next card.
            questionObj = GameObject.Find("Question");
            reponse1Obj = GameObject.Find("Reponse1");
            reponse2Obj = GameObject.Find("Reponse2");
            reponse3Obj = GameObject.Find("Reponse3");
            reponse4Obj = GameObject.Find("Reponse4");
            feedbackObj = GameObject.Find("Feedback");

            // Feedback text stays hidden until the card is answered or times out.
            feedbackObj.GetComponent<Text>().enabled = false;

            continueObj = GameObject.Find("Continue");

            // GameObject.Find returns only active objects, so continueObj is null when no active
            // Continue button exists, and the guard skips it in that case.
            if(continueObj != null)
                continueObj.SetActive(false);

            // LoadCard fills the texts and then advances indexCard, which is why the item code
            // below reads questions[indexCard - 1] to reach this same question.
            LoadCard();

            datacontroller.isfacedone = true;
            datacontroller.isface = false;
            datacontroller.ishackfaceok = true;
            SetInteractableHack();

            // GetChild(3) requires each answer object to have at least four children; with fewer
            // it throws.
            supans1 = GameObject.Find("Reponse1").transform.GetChild(3).gameObject;
            supans2 = GameObject.Find("Reponse2").transform.GetChild(3).gameObject;
            supans3 = GameObject.Find("Reponse3").transform.GetChild(3).gameObject;
            supans4 = GameObject.Find("Reponse4").transform.GetChild(3).gameObject;

            // A hint item shows this card's image in Indice at once; the flag is cleared so the
            // hint applies to this card only.
            if(datacontroller.indiceItem)
            {
                GameObject.Find("Indice").GetComponent<Image>().sprite = datacontroller.carteQuiz[datacontroller.idCard];
                if (!GameObject.Find("Indice").GetComponent<Image>().isActiveAndEnabled)
                {
                    GameObject.Find("Indice").GetComponent<Image>().enabled = true;
                }
                datacontroller.indiceItem = false;
                imageOn = true;
            }

            // Each unit of carteRepItem eliminates one wrong answer. Example: with the correct
            // answer in position 2 and carteRepItem 2, position 2 is removed first, leaving
            // [1,3,4]; two random picks then remove, say, 4 and then 1, and position 3 stays as
            // the only wrong answer still clickable.
            if (datacontroller.carteRepItem > 0)
            {
                for (int i =0;i< datacontroller.carteRepItem;i++)
                {
                    

                    if(badAnswerAlreadyChooseOnce == false)
                    {
                        // Finds the correct position by comparing correctRep with the ids of the
                        // question just loaded; when none of the first three match, it takes
                        // position 4. Remove does nothing if the value is already gone, so
                        // repeating this on later passes leaves the list unchanged.
                        if (datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard - 1].reponses[0].id)
                        {
                            tabHackBadAnswer.Remove(1);
                        }
                        else if (datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard - 1].reponses[1].id)
                        {
                            tabHackBadAnswer.Remove(2);
                        }
                        else if (datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard - 1].reponses[2].id)
                        {
                            tabHackBadAnswer.Remove(3);
                        }
                        else
                        {
                            tabHackBadAnswer.Remove(4);
                        }
                    }

                    // Random.Range with int arguments excludes the upper bound, so the index is
                    // always inside the list.
                    int rndInt = tabHackBadAnswer[Random.Range(0, tabHackBadAnswer.Count)];// eliminer une mauvaise reponse
                    // Each case copies the overlay's colour with alpha set to 1 to make it fully
                    // opaque, disables that answer's Button so it cannot be clicked, and removes
                    // the position so it cannot be picked again.
                    switch(rndInt)
                    { 
                       
                        case 4:

                                float r4 = supans4.GetComponent<Image>().color.r;
                                float g4 = supans4.GetComponent<Image>().color.g;
                                float b4 = supans4.GetComponent<Image>().color.b;

                                Color converscore4 = new Color(r4, g4, b4, 1f);
                                supans4.GetComponent<Image>().color = converscore4;

                          GameObject.Find("Reponse4").GetComponent<Button>().enabled = false;
                            
                            tabHackBadAnswer.Remove(4);
                            break;
                        case 3:
                           

                                float r3 = supans3.GetComponent<Image>().color.r;
                                float g3 = supans3.GetComponent<Image>().color.g;
                                float b3 = supans3.GetComponent<Image>().color.b;

                                Color converscore3 = new Color(r3, g3, b3, 1f);
                                supans3.GetComponent<Image>().color = converscore3;

                          
                         
                           GameObject.Find("Reponse3").GetComponent<Button>().enabled = false;
                           
                            tabHackBadAnswer.Remove(3);    
                            break;
                        case 2:
                           



                                float r2 = supans2.GetComponent<Image>().color.r;
                                float g2 = supans2.GetComponent<Image>().color.g;
                                float b2 = supans2.GetComponent<Image>().color.b;

                                Color converscore2 = new Color(r2, g2, b2, 1f);
                                supans2.GetComponent<Image>().color = converscore2;

                          
                            
                            GameObject.Find("Reponse2").GetComponent<Button>().enabled = false;
                            tabHackBadAnswer.Remove(2);
                            break;
                        case 1:
                            

                                float r1 = supans1.GetComponent<Image>().color.r;
                                float g1 = supans1.GetComponent<Image>().color.g;
                                float b1 = supans1.GetComponent<Image>().color.b;

                                Color converscore1 = new Color(r1, g1, b1, 1f);
                                supans1.GetComponent<Image>().color = converscore1;
                         

                          
                            GameObject.Find("Reponse1").GetComponent<Button>().enabled = false;
                            tabHackBadAnswer.Remove(1);
                           
                            break;
                    }

                }
                // Resetting to 0 limits the elimination item to this card.
                datacontroller.carteRepItem = 0;
            }


        }
    

     
        // A timeout counts as a wrong answer: one crystal is lost whatever nbPerteCristal is,
        // repItemFalse is set, and the correct answer is revealed. timerRep is reset to timeAnswer
        // so this block fires once instead of every frame, and playCard is cleared so the answer
        // block below cannot also run for this card.
        if (datacontroller.timerRep < 0)
        {
            camShake.shakeCam();
            datacontroller.countdown = false;

            datacontroller.repItemFalse = true;

            datacontroller.timerRep = datacontroller.timeAnswer;

            // Plays the crystal-loss particles and sound, then updates the crystal counter text to
            // the new count.
            GameObject.Find("Cristal/Hit").GetComponent<ParticleSystem>().Play();
            soundmanager.RandomizeSfx(soundmanager.cristalSound);
            datacontroller.cristauxCount--;
            TextMeshProUGUI textMesh = GameObject.Find("Cristal").GetComponentInChildren<TextMeshProUGUI>();

            textMesh.text = datacontroller.cristauxCount.ToString();

            // Shows the feedback text that LoadCard filled for this question.
            feedbackObj.GetComponent<Text>().enabled = true;

            rep = false;

            datacontroller.playHack = false;
            datacontroller.playCard = false;

            // Finds the correct position. It starts at 1 and each later match overwrites it, so
            // with correctRep equal to reponse3Id the result is 3; if no id matches, it stays 1.
            int bonneRepInt=1;

            if (reponse2Id == datacontroller.correctRep)
            {
                bonneRepInt = 2;
            }
            if (reponse3Id == datacontroller.correctRep)
            {
                bonneRepInt = 3;
            }
            if (reponse4Id == datacontroller.correctRep)
            {
                bonneRepInt = 4;
            }

            switch (bonneRepInt)
            {
                case 1:
                    StartCoroutine(FadeTo(repGood1, 1, speedFade));
                    break;
                case 2:
                    StartCoroutine(FadeTo(repGood2, 1, speedFade));
                    break;
                case 3:
                    StartCoroutine(FadeTo(repGood3, 1, speedFade));
                    break;
                case 4:
                    StartCoroutine(FadeTo(repGood4, 1, speedFade));
                    break;
            }

            // Unlike the answer path, the timeout shows Continue at once, with no two-second delay
            // and no fade loop.
            continueObj.SetActive(true);

            // Reveals this card's image in Indice after the timeout, enabling the Image if it is
            // off.
            GameObject.Find("Indice").GetComponent<Image>().sprite = datacontroller.carteQuiz[datacontroller.idCard];
            if (!GameObject.Find("Indice").GetComponent<Image>().isActiveAndEnabled)
            {
                GameObject.Find("Indice").GetComponent<Image>().enabled = true;
            }

        }
        
        // Answer block: it runs only while playCard is still true and Reponse has set rep. It
        // scores the click once and then clears rep at the end.
        if (datacontroller.playCard == true && rep == true)
        {
            // Looked up here because GameObject.Find sees only active objects, and the cover must
            // be active to be found.
            hideCard = GameObject.Find("HideCard");

            datacontroller.countdown = false;

            int reponseId=0;

            GameObject pointObj;

            // Turns the clicked position into that answer's id; a repIndex outside 1 to 4 leaves
            // reponseId at 0.
            switch (repIndex)
            {
                case 1:
                    reponseId = reponse1Id;

                    break;
                case 2:
                    reponseId = reponse2Id;
                    break;
                case 3:
                    reponseId = reponse3Id;
                    break;
                case 4:
                    reponseId = reponse4Id;
                    break;



            }


            if (datacontroller.correctRep == reponseId)
            {
                int nbPoints = 0;
                bool dontLoosePoint = false;

               
                // An active question item whose success reward is credits with a value of 0 makes
                // a right answer earn nothing: only the dontLooseCristal sound plays, and the
                // label shows 0.
                if (datacontroller.categorieItem == CardItemVar.Categorie.question
                && datacontroller.itemPhase == true
                && datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.credits
                && datacontroller.valueSuccesItem == 0)
                {
                    soundmanager.PlaySingle(soundmanager.dontLooseCristal);
                    dontLoosePoint = true;
                }
                if(dontLoosePoint == false)
                {
                    int pointSector = 0;

                    // Base points come from the sector that contains shipPosition. During a boss
                    // phase, positions 7, 15, 23, 31 and 39 give a fixed 300. Otherwise positions
                    // up to 7 use pointsSector1, 8 to 15 use pointsSector2, and so on up to 39. A
                    // position above 39 leaves pointSector at 0.
                    if ((datacontroller.shipPosition == 7
                   || datacontroller.shipPosition == 15
                   || datacontroller.shipPosition == 23
                   || datacontroller.shipPosition == 31
                   || datacontroller.shipPosition == 39)
                   && datacontroller.isBossPhase == true)
                    {
                        pointSector = 300;
                    }
                    else
                    {
                        if (datacontroller.shipPosition <= 7)
                        {
                            pointSector = datacontroller.pointsSector1;
                        }
                        else if (datacontroller.shipPosition > 7 && datacontroller.shipPosition <= 15)
                        {
                            pointSector = datacontroller.pointsSector2;
                        }
                        else if (datacontroller.shipPosition > 15 && datacontroller.shipPosition <= 23)
                        {
                            pointSector = datacontroller.pointsSector3;
                        }
                        else if (datacontroller.shipPosition > 23 && datacontroller.shipPosition <= 31)
                        {
                            pointSector = datacontroller.pointsSector4;
                        }
                        else if (datacontroller.shipPosition > 31 && datacontroller.shipPosition <= 39)
                        {
                            pointSector = datacontroller.pointsSector5;
                        }
                    }

                    // Lower levels give larger bonuses. Example: LifeLevel 2 adds 120, HackLevel 1
                    // adds 80 and TimeLevel 3 adds 20, so levelBonus is 220, and at shipPosition
                    // 10 outside a boss phase the total is pointsSector2 + 220. Levels outside the
                    // listed values add nothing.
                    int levelBonus = 0;

                    if (datacontroller.LifeLevel == 1)
                    {
                        levelBonus = levelBonus + 160;
                    }
                    else if (datacontroller.LifeLevel == 2)
                    {
                        levelBonus = levelBonus + 120;
                    }
                    else if (datacontroller.LifeLevel == 3)
                    {
                        levelBonus = levelBonus + 80;
                    }
                    else if (datacontroller.LifeLevel == 4)
                    {
                        levelBonus = levelBonus + 40;
                    }

                    if (datacontroller.HackLevel == 0)
                    {
                        levelBonus = levelBonus + 100;
                    }
                    else if (datacontroller.HackLevel == 1)
                    {
                        levelBonus = levelBonus + 80;
                    }
                    else if (datacontroller.HackLevel == 2)
                    {
                        levelBonus = levelBonus + 40;
                    }

                    if (datacontroller.TimeLevel == 1)
                    {
                        levelBonus = levelBonus + 40;
                    }
                    else if (datacontroller.TimeLevel == 2)
                    {
                        levelBonus = levelBonus + 30;
                    }
                    else if (datacontroller.TimeLevel == 3)
                    {
                        levelBonus = levelBonus + 20;
                    }
                    else if (datacontroller.TimeLevel == 4)
                    {
                        levelBonus = levelBonus + 10;
                    }

                    nbPoints = nbPoints + pointSector + levelBonus;
                    // The label is set here and again just below; the second assignment decides
                    // what is shown.
                    PointsWin.GetComponentInChildren<TextMeshPro>().text = "+" + nbPoints.ToString();

                    soundmanager.PlaySingle(soundmanager.rightAnswerSound);
                }
               

                // Zero points show as "0" with no plus sign.
                if(nbPoints > 0)
                {
                    PointsWin.GetComponentInChildren<TextMeshPro>().text = "+" + nbPoints.ToString();
                }
                else
                {
                    PointsWin.GetComponentInChildren<TextMeshPro>().text = "0";
                }
                

                // The clicked button is read from EventSystem's current selection, and the last
                // character of its name picks the position: "Reponse3" gives "3", so repGood3
                // fades in and the points label spawns under SpawnRep3.
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "1")
                {
                    StartCoroutine(FadeTo(repGood1, 1, speedFade));
                    // Instantiate with a parent places the label under the spawn point;
                    // DestroyPointObject removes it one second later.
                    pointObj = Instantiate(PointsWin, SpawnRep1);
                    StartCoroutine(DestroyPointObject(pointObj));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "2")
                {
                    StartCoroutine(FadeTo(repGood2, 1, speedFade));
                    pointObj = Instantiate(PointsWin, SpawnRep2);
                    StartCoroutine(DestroyPointObject(pointObj));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "3")
                {
                    StartCoroutine(FadeTo(repGood3, 1, speedFade));
                    pointObj = Instantiate(PointsWin, SpawnRep3);
                    StartCoroutine(DestroyPointObject(pointObj));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "4")
                {
                    StartCoroutine(FadeTo(repGood4, 1, speedFade));
                    pointObj = Instantiate(PointsWin, SpawnRep4);
                    StartCoroutine(DestroyPointObject(pointObj));
                }
                

                // The score grows by nbPoints, which is 0 when the item protection above applied.
                datacontroller.score += nbPoints;
             
                // The "00000" format pads to at least five digits: a score of 420 shows as
                // "CREDITS : 00420".
                GameObject.Find("Score").GetComponent<Text>().text = "CREDITS : " + datacontroller.score.ToString("00000");

               
            }
            else
            {
                // A wrong click shakes the camera, sets isMedal to 1 and clears onlyGoodRep.
                // repItemFalse tells Continue that an item's fail branch applies.
                camShake.shakeCam();
                datacontroller.isMedal = 1;
                datacontroller.countdown = false;
                datacontroller.onlyGoodRep = false;

                datacontroller.repItemFalse = true;

                // Marks the clicked position with its bad overlay, chosen from the last character
                // of the selected button's name.
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "1")
                {
                    StartCoroutine(FadeTo(repBad1, 1, speedFade));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "2")
                {
                    StartCoroutine(FadeTo(repBad2, 1, speedFade));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "3")
                {
                    StartCoroutine(FadeTo(repBad3, 1, speedFade));
                }
                if ((EventSystem.current.currentSelectedGameObject).name.Substring((EventSystem.current.currentSelectedGameObject).name.Length - 1, 1) == "4")
                {
                    StartCoroutine(FadeTo(repBad4, 1, speedFade));
                }

                // Same lookup as in the timeout block, so the correct answer is revealed next to
                // the wrong one.
                int bonneRepInt=1;



                if (reponse2Id == datacontroller.correctRep)
                {
                    bonneRepInt = 2;
                }
                if (reponse3Id == datacontroller.correctRep)
                {
                    bonneRepInt = 3;
                }
                if (reponse4Id == datacontroller.correctRep)
                {
                    bonneRepInt = 4;
                }

                switch (bonneRepInt)
                {
                    case 1:
                        StartCoroutine(FadeTo(repGood1, 1, speedFade));
                        break;
                    case 2:
                        StartCoroutine(FadeTo(repGood2, 1, speedFade));
                        break;
                    case 3:
                        StartCoroutine(FadeTo(repGood3, 1, speedFade));
                        break;
                    case 4:
                        StartCoroutine(FadeTo(repGood4, 1, speedFade));
                        break;
                }

                // Each wrong answer costs nbPerteCristal crystals; when that is 0, only a
                // different sound plays and the count is left as it is.
                if (datacontroller.nbPerteCristal != 0)
                {
                    soundmanager.RandomizeSfx(soundmanager.cristalSound);
                    GameObject.Find("Cristal/Hit").GetComponent<ParticleSystem>().Play();
                    datacontroller.cristauxCount -= datacontroller.nbPerteCristal;
                    TextMeshProUGUI textMesh = GameObject.Find("Cristal").GetComponentInChildren<TextMeshProUGUI>();

                    textMesh.text = datacontroller.cristauxCount.ToString();
                }
                else
                {
                    soundmanager.RandomizeSfx(soundmanager.dontLooseCristal);
                }
                
            }

            // Common end of both outcomes: show the feedback, clear rep so the click is scored
            // once, lift the cover, and start the delayed Continue button.
            feedbackObj.GetComponent<Text>().enabled = true;

            rep = false;

            datacontroller.playHack = false;

            if (hideCard.activeInHierarchy)
            {
                hideCard.SetActive(false);
            }
           
            StartCoroutine(ActiveContinue());              //apparition du bouton continue après 2 secondes

            // Reveals this card's image in Indice once the answer is known.
            GameObject.Find("Indice").GetComponent<Image>().sprite = datacontroller.carteQuiz[datacontroller.idCard];
            if (!GameObject.Find("Indice").GetComponent<Image>().isActiveAndEnabled)
            {
                GameObject.Find("Indice").GetComponent<Image>().enabled = true;
            }
            /****  Mise ) TROP tard cette carte ne peut plus etre trafiler   ****/
            hackCards = GameObject.Find("HackPanel").GetComponentsInChildren<Button>();


            // After an answer, every hack button becomes non-interactable until
            // SetInteractableHack runs on the next card.
            foreach (Button hackcard in hackCards)
            {
                hackcard.interactable = false;
            }

        }
    }

    /// <summary>
    /// Started once for each spawned points label.
    /// </summary>
    private IEnumerator DestroyPointObject(GameObject obj)
    {
        yield return new WaitForSeconds(1); // le point "+ X" disparait
        Destroy(obj);
    }

    /// <summary>
    /// Activates continueObj after two seconds and starts the fade loop on its image; the loop
    /// keeps running until this card object is destroyed, because coroutines stop with their
    /// MonoBehaviour.
    /// </summary>
    private IEnumerator ActiveContinue()
    {
        yield return new WaitForSeconds(2);       //apparition du bouton continue après 2 secondes
        continueObj.SetActive(true);
        StartCoroutine(FadeToContDw(continueObj, 0f, 1f));    //l'effet de fade in et out du bouton continue

    }

    /// <summary>
    /// Called by an answer button. "Reponse" has seven characters, so Substring(7, 1) of "Reponse2"
    /// is "2" and repIndex becomes 2; a name without a digit there makes int.Parse throw. Setting
    /// rep lets Update's answer block run on a following frame, and disabling all four buttons
    /// stops a second answer.
    /// </summary>
    public void Reponse()
    {
        repIndex = int.Parse(GameObject.Find(EventSystem.current.currentSelectedGameObject.name).name.Substring(7, 1));
        rep = true;       
        for (int i = 1; i < 5; i++)
        {
            GameObject repX = GameObject.Find("Reponse" + i);
            repX.GetComponent<Button>().enabled = false;

        }
        



        
    }

    /// <summary>
    /// Copies the question at indexCard into the UI and into DataController: question text, four
    /// answers with their ids, feedback, card id and correct id. Each question needs at least four
    /// answers, and indexCard must be a valid index into questions.
    /// </summary>
    private void LoadCard()
    {
        questionObj.GetComponent<Text>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].question;
        reponse1Obj.GetComponent<TextMeshProUGUI>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[0].text;
        reponse1Id = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[0].id;

        reponse2Obj.GetComponent<TextMeshProUGUI>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[1].text;
        reponse2Id = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[1].id;

        reponse3Obj.GetComponent<TextMeshProUGUI>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[2].text;
        reponse3Id = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[2].id;

        reponse4Obj.GetComponent<TextMeshProUGUI>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[3].text;
        reponse4Id = datacontroller.allRoundData.questions[datacontroller.indexCard].reponses[3].id;

        feedbackObj.GetComponent<Text>().text = datacontroller.allRoundData.questions[datacontroller.indexCard].feedback;

        datacontroller.idCard = datacontroller.allRoundData.questions[datacontroller.indexCard].id;

        datacontroller.correctRep = datacontroller.allRoundData.questions[datacontroller.indexCard].correct;

        

        // Advancing here is why code that runs after LoadCard reaches this question at indexCard -
        // 1.
        datacontroller.indexCard++;
        
        
    }

    /// <summary>
    /// Called from the Continue button. It removes the timer, re-enables Pause, hides loss effects,
    /// then picks the next step from DataController: another card, an item's effect, the boss
    /// sequence, the dice, or a loss when no crystals remain. Finally the card destroys itself,
    /// after a four-second wait when a hack-loss effect is showing.
    /// </summary>
    public void Continue() 
    {
        // The timer exists only when TimeLevel is below 6, matching Start.
        if (datacontroller.TimeLevel < 6)
        {
            timerCarte = GameObject.Find("Timer(Clone)");
            Destroy(timerCarte);
        }

            

        GameObject.Find("Pause").GetComponent<Button>().enabled = true; // on peut pause lorsqu'un game est lancé après la carte

        datacontroller.onBossCase = false;

        // Loss effects from the previous step are hidden before new ones may be shown below.
        if (pathfollowers.hackPerteEffect.activeSelf)
        {
            pathfollowers.hackPerteEffect.SetActive(false);
        }

        if (pathfollowers.lifePerteEffect.activeSelf)
        {
            pathfollowers.lifePerteEffect.SetActive(false);
        }

            // With crystals at 0 or below, play ends as a loss (the final else); otherwise play
            // continues.
            if(datacontroller.cristauxCount > 0)
            {
                if (datacontroller.isBossPhase == false)
                { // si le boss n'apparait pas

                    // nbCartes counts the cards still to play in this turn. Example: with nbCartes
                    // 2 it drops to 1 and another card is played; on the next Continue it drops to
                    // 0 and the item logic below runs.
                    if (datacontroller.nbCartes > 0)
                    {
                        datacontroller.nbCartes--;


                        if (datacontroller.nbCartes > 0)
                        {
                            // Setting playCard and playHack again and clearing isfacedone lets the
                            // next card's setup block run.
                            datacontroller.playCard = true;
                            datacontroller.playHack = true;
                            datacontroller.isfacedone = false;

                            pathfollowers.activeCard.SetActive(false);
                            pathfollowers.PlayCardInst();
                        }
                        else
                        {
                            // An immediate item has already applied its effect, so the dice take
                            // over.
                            if (datacontroller.actionItem == CardItemVar.Action.immediat)
                            {
                                datacontroller.playDice = true;

                                datacontroller.playCard = false; 
                                if (datacontroller.cristauxCount == 0)
                                {
                                    datacontroller.isEndLose = true;

                                }
                            }
                            else if (datacontroller.actionItem == CardItemVar.Action.condition)
                            {
                                // This if has no braces: the inner if on repItemFalse and its else
                                // handle an item with a nonzero fail or success value, while the
                                // else after the success branches belongs to this outer if and
                                // handles an item whose two values are both 0.
                                if (datacontroller.valueFailItem != 0 || datacontroller.valueSuccesItem != 0)
                                    if (datacontroller.repItemFalse)
                                    {

                                        // Maps each listed shipPosition to a fixed backward move
                                        // stored in pos_get_ready and moves the ship by it; any
                                        // other position reuses pos_get_ready's previous value.
                                        // Example: at position 14 the ship moves by -6.
                                        if (datacontroller.item_get_ready)
                                        {
                                            if (datacontroller.shipPosition == 5)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }
                                            else if (datacontroller.shipPosition == 11)
                                            {
                                                datacontroller.pos_get_ready = -3;
                                            }
                                            else if (datacontroller.shipPosition == 14)
                                            {
                                                datacontroller.pos_get_ready = -6;
                                            }
                                            else if (datacontroller.shipPosition == 18)
                                            {
                                                datacontroller.pos_get_ready = -2;
                                            }
                                            else if (datacontroller.shipPosition == 20)
                                            {
                                                datacontroller.pos_get_ready = -4;
                                            }
                                            else if (datacontroller.shipPosition == 25)
                                            {
                                                datacontroller.pos_get_ready = -1;
                                            }
                                            else if (datacontroller.shipPosition == 29)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }
                                            else if (datacontroller.shipPosition == 33)
                                            {
                                                datacontroller.pos_get_ready = -1;
                                            }
                                            else if (datacontroller.shipPosition == 35)
                                            {
                                                datacontroller.pos_get_ready = -3;
                                            }
                                            else if (datacontroller.shipPosition == 37)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }

                                            datacontroller.playDice = true;
                                            datacontroller.moveSpaceship = false;

                                            datacontroller.playCard = false;
                                            datacontroller.playHack = false;

                                            datacontroller.isItemPhase = false;
                                            pathfollowers.MoveShip(datacontroller.pos_get_ready);

                                        }
                                        else if (datacontroller.categorieFailItem == CardItemVar.CategorieFail.deplacement)
                                        {
                                            // A movement fail: PathFollowers first checks
                                            // valueFailItem against the ship's position, then
                                            // moves the ship by it.
                                            datacontroller.moveSpaceship = true;
                                            pathfollowers.testPositionValueFailItem(datacontroller.valueFailItem);
                                            pathfollowers.MoveShip(datacontroller.valueFailItem);
                                        }
                                        else if (datacontroller.categorieFailItem == CardItemVar.CategorieFail.carte)
                                        {
                                            // A card fail adds valueFailItem - 1 to nbCartes and
                                            // plays one card now. Example: valueFailItem 3 with
                                            // nbCartes 0 gives 2, and later Continue calls count
                                            // down from 2.
                                            datacontroller.nbCartes = datacontroller.nbCartes + (datacontroller.valueFailItem - 1);

                                            datacontroller.playCard = true;
                                            datacontroller.playHack = true;
                                            datacontroller.isfacedone = false;
                                            pathfollowers.activeCard.SetActive(false);
                                            pathfollowers.PlayCardInst();
                                        }
                                        else
                                        {
                                            datacontroller.playDice = true;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the item had a nonzero value and the answer
                                        // was right; the reward depends on categorieSuccessItem.
                                        if (datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.cristal)
                                        {
                                            // Crystals are added directly. Example: 1 crystal plus
                                            // a valueSuccesItem of 2 gives 3, which hides both
                                            // smoke effects below.
                                            datacontroller.cristauxCount = datacontroller.cristauxCount + datacontroller.valueSuccesItem;
                                            GameObject.Find("LifeGainEffect").GetComponent<ParticleSystem>().Play();
                                            soundmanager.PlaySingle(soundmanager.GainEffectSound);
                                            pathfollowers.WaitEffect(4);
                                            GameObject smoke1 = GameObject.Find("Smoke1");
                                            GameObject smoke2 = GameObject.Find("Smoke2");
                                            // Smoke only shows at low crystal counts. Above 2 both
                                            // are hidden, at 2 one shows, at 1 both show. The ==2
                                            // and ==1 checks use smoke1 and smoke2 without a null
                                            // check.
                                            if (smoke1 && smoke2 && datacontroller.cristauxCount > 2)
                                            {
                                                if (smoke2.activeInHierarchy || smoke1.activeInHierarchy)
                                                {
                                                    smoke2.SetActive(false);
                                                    smoke1.SetActive(false);
                                                }
                                            }

                                            if (datacontroller.cristauxCount == 2)
                                            {
                                                if (!smoke2.activeInHierarchy)
                                                {
                                                    smoke2.SetActive(true);
                                                }
                                                if (smoke1.activeInHierarchy)
                                                {
                                                    smoke1.SetActive(false);
                                                }
                                            }

                                            if (datacontroller.cristauxCount == 1)
                                            {
                                            
                                                smoke2.SetActive(true);
                                                smoke1.SetActive(true);
                                                
                                            }



                                            datacontroller.playDice = true;
                                        }
                                        else if (datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.deplacement)
                                        {
                                            // A movement reward may also carry a credits surprise,
                                            // which is added to the score before the ship moves by
                                            // valueSuccesItem.
                                            if (datacontroller.surpriseSuccess != CardItemVar.SurpriseSuccess.rien && datacontroller.surpriseSuccessItem != 0)
                                            {
                                                if (datacontroller.surpriseSuccess == CardItemVar.SurpriseSuccess.credits)
                                                {
                                                    datacontroller.score = datacontroller.score + datacontroller.surpriseSuccessItem;
                                                    GameObject.Find("ScoreGainEffect").GetComponent<ParticleSystem>().Play();
                                                    soundmanager.PlaySingle(soundmanager.GainEffectSound);
                                                    pathfollowers.WaitEffect(4);
                                                }
                                            }

                                            datacontroller.moveSpaceship = true;

                                            datacontroller.playCard = false;
                                            datacontroller.playHack = false;
                                            pathfollowers.testPositionValueSuccesItem(datacontroller.valueSuccesItem);
                                            pathfollowers.MoveShip(datacontroller.valueSuccesItem);
                                        }
                                        else if (datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.hack)
                                        {

                                            // The hack reward may be negative: then
                                            // hackPerteEffect is shown instead of the gain effect,
                                            // and the end of Continue waits for it through
                                            // WaitPerteEffect.
                                            datacontroller.hackNb = datacontroller.hackNb + datacontroller.valueSuccesItem;
                                            GameObject.Find("NbHackText").GetComponent<TextMeshProUGUI>().text = datacontroller.hackNb.ToString();

                                            if (datacontroller.valueSuccesItem > 0)
                                            {
                                                GameObject.Find("HackGainEffect").GetComponent<ParticleSystem>().Play();
                                                soundmanager.PlaySingle(soundmanager.GainEffectSound);

                                            }
                                            else
                                            {
                                                pathfollowers.hackPerteEffect.SetActive(true);
                                            }

                                        }
                                        else if (datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.credits)
                                        {
                                            // A credits reward adds valueSuccesItem to the score
                                            // and gives control to the dice.
                                            datacontroller.score = datacontroller.score + datacontroller.valueSuccesItem;
                                            GameObject.Find("ScoreGainEffect").GetComponent<ParticleSystem>().Play();
                                            soundmanager.PlaySingle(soundmanager.GainEffectSound);
                                            pathfollowers.WaitEffect(4);
                                            datacontroller.playDice = true;

                                        }
                                        else
                                        {
                                            datacontroller.playDice = true;
                                        }
                                    }
                                else
                                {
                                    // Both item values are 0. A failed answer may still trigger
                                    // the item_get_ready move, and the dice take over unless the
                                    // fail category is movement.
                                    if (datacontroller.repItemFalse)
                                    {
                                        if (datacontroller.item_get_ready)
                                        {
                                            if (datacontroller.shipPosition == 5)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }
                                            else if (datacontroller.shipPosition == 11)
                                            {
                                                datacontroller.pos_get_ready = -3;
                                            }
                                            else if (datacontroller.shipPosition == 14)
                                            {
                                                datacontroller.pos_get_ready = -6;
                                            }
                                            else if (datacontroller.shipPosition == 18)
                                            {
                                                datacontroller.pos_get_ready = -2;
                                            }
                                            else if (datacontroller.shipPosition == 20)
                                            {
                                                datacontroller.pos_get_ready = -4;
                                            }
                                            else if (datacontroller.shipPosition == 25)
                                            {
                                                datacontroller.pos_get_ready = -1;
                                            }
                                            else if (datacontroller.shipPosition == 29)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }
                                            else if (datacontroller.shipPosition == 33)
                                            {
                                                datacontroller.pos_get_ready = -1;
                                            }
                                            else if (datacontroller.shipPosition == 35)
                                            {
                                                datacontroller.pos_get_ready = -3;
                                            }
                                            else if (datacontroller.shipPosition == 37)
                                            {
                                                datacontroller.pos_get_ready = -5;
                                            }

                                            datacontroller.moveSpaceship = false;

                                            datacontroller.playCard = false;
                                            datacontroller.playHack = false;

                                            datacontroller.isItemPhase = false;
                                            pathfollowers.MoveShip(datacontroller.pos_get_ready);
                                        }
                                        if (datacontroller.categorieFailItem != CardItemVar.CategorieFail.deplacement)
                                        {
                                            datacontroller.playDice = true;
                                        }
                                    }
                                    else
                                    {
                                        // Right answer with an item of zero values: only the dice
                                        // flag stays on, and every other phase flag is cleared.
                                        datacontroller.playDice = true;
                                        datacontroller.moveSpaceship = false;
                                        datacontroller.playCard = false;
                                        datacontroller.playHack = false;
                                        datacontroller.isItemPhase = false;
                                    }
                            }

                            }
                            // When this card ends the turn, playCard is cleared and the card
                            // display hidden, except after a card-type fail, which has just queued
                            // more cards.
                            if (datacontroller.categorieFailItem != CardItemVar.CategorieFail.carte || !datacontroller.repItemFalse)
                            {
                                datacontroller.playCard = false;
                                pathfollowers.activeCard.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        // Reached when nbCartes was already 0: the dice resume and the card
                        // display is hidden.
                        datacontroller.playDice = true;
                        datacontroller.playCard = false;
                        if (datacontroller.cristauxCount == 0)
                        {
                            datacontroller.isEndLose = true;

                        }
                        pathfollowers.activeCard.SetActive(false);
                    }   

                }
                else
                { //si le boss apparait

                    // During a boss phase each Continue plays another card while bossTime counts
                    // down, and the dice and ship movement stay off.
                    datacontroller.playDice = false;
                    datacontroller.moveSpaceship = false;

                    datacontroller.playCard = true;
                    datacontroller.playHack = true;

                    // bossTime counts the boss's card turns. At 0 the boss phase ends: bossTime
                    // is set back to 2, boss fire is triggered, control returns to the dice, and
                    // the method leaves early after destroying this card.
                    if (datacontroller.bossTime == 0)
                    {
                        datacontroller.bossTime = 2;
                        datacontroller.bossfire = true;
                        datacontroller.isBossPhase = false;

                        datacontroller.playDice = true;
                        datacontroller.isfacedone = false;


                        datacontroller.moveSpaceship = false;

                        datacontroller.playCard = false;
                        datacontroller.playHack = false;

                        datacontroller.testBoss = true;

                        if (datacontroller.hackNb == 0)
                        {
                            GameObject.Find("HackCard1").GetComponentInChildren<Button>().interactable = false;
                        }

                        datacontroller.isBossEffect = true;
                        

                        pathfollowers.activeCard.SetActive(false);
                        Destroy(this.gameObject);
                        return;
                    }




                    // Example: from bossTime 2, the first two calls lower it to 1 and then 0 and
                    // each starts a new card; the third call takes the branch above.
                    datacontroller.bossTime = datacontroller.bossTime - 1;

                    if (datacontroller.cristauxCount == 0)
                    {
                        datacontroller.isEndLose = true;

                    }

                    datacontroller.isfacedone = false;
                    // No new card is started once the game has been won or lost.
                    if (!datacontroller.isEndWin && !datacontroller.isEndLose)
                    {
                        pathfollowers.PlayCardInst();
                    }

                }

                // With no hacks left, the first hack card's button is made non-interactable.
                if (datacontroller.hackNb == 0)
                {
                    GameObject.Find("HackCard1").GetComponentInChildren<Button>().interactable = false;
                }
            }
            else
            {
                // No crystals remain, so the game ends as a loss.
                datacontroller.isEndLose = true;
            }

        // A negative hack reward keeps the card alive for the loss effect through WaitPerteEffect;
        // otherwise the card is destroyed now. Destroy takes effect at the end of the frame, so
        // imageOn is still reset below in both cases.
        if( datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.hack && datacontroller.valueSuccesItem < 0)
        {
            StartCoroutine(WaitPerteEffect());
        }
        else
        {
            if(datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.hack && datacontroller.valueSuccesItem > 0)
            {
                // A positive hack reward does not set playDice in its branch, so it is set here.
                datacontroller.playDice = true;
            }
            Destroy(this.gameObject);
        }
        imageOn = false;
        
    }

    /// <summary>
    /// Hides the card's first child so only the effect stays visible, waits four seconds, then
    /// gives control to the dice and destroys the card.
    /// </summary>
    private IEnumerator WaitPerteEffect()
    {
        transform.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(4);
        datacontroller.playDice = true;
        Destroy(this.transform.gameObject);
    }

    /// <summary>
    /// Changes only the alpha of the Image on reponse, from its current value toward aValue, and
    /// keeps RGB as they were. t grows by deltaTime / aTime and the loop stops at t = 0.5, so the
    /// alpha ends about halfway: from 0 toward 1 it reaches about 0.5, after aTime / 2 seconds
    /// (1.25 s with speedFade).
    /// </summary>
    IEnumerator FadeTo(GameObject reponse, float aValue, float aTime)
    {
        float r1 = reponse.GetComponent<Image>().color.r;
        float g1 = reponse.GetComponent<Image>().color.g;
        float b1 = reponse.GetComponent<Image>().color.b;

        float alpha = reponse.GetComponent<Image>().color.a;
        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime / aTime)
        {



            Color newColor = new Color(r1, g1, b1, Mathf.Lerp(alpha, aValue, t));
            reponse.GetComponent<Image>().color = newColor;
            yield return null;
        }

    }


    /// <summary>
    /// Fades the alpha from its current value to aValue over aTime seconds as t runs from 0 to 1,
    /// then hands over to FadeToContUp; each of the two coroutines starts the other, so the pair
    /// loops until the card is destroyed.
    /// </summary>
    IEnumerator FadeToContDw(GameObject reponse, float aValue, float aTime)
    {
        float r1 = reponse.GetComponent<Image>().color.r;
        float g1 = reponse.GetComponent<Image>().color.g;
        float b1 = reponse.GetComponent<Image>().color.b;

        float alpha = reponse.GetComponent<Image>().color.a;
        for (float t = 0.0f; t < 1f; t += Time.deltaTime / aTime)
        {



            Color newColor = new Color(r1, g1, b1, Mathf.Lerp(alpha, aValue, t));
            reponse.GetComponent<Image>().color = newColor;
            yield return null;
        }

        StartCoroutine(FadeToContUp(reponse, 1f, 3f));
    }

    /// <summary>
    /// t counts down from 1 to 0, so Lerp(alpha, aValue, t) starts at aValue and moves back to the
    /// starting alpha. After FadeToContDw has brought alpha to 0, this shows the button fully at
    /// once and fades it to 0 over aTime (3 s). The next FadeToContDw, with aValue 0 over 0.2 s,
    /// keeps it invisible briefly before the cycle repeats.
    /// </summary>
    IEnumerator FadeToContUp(GameObject reponse, float aValue, float aTime) //value 1, time 3
    {
        float r1 = reponse.GetComponent<Image>().color.r;
        float g1 = reponse.GetComponent<Image>().color.g;
        float b1 = reponse.GetComponent<Image>().color.b;

        float alpha = reponse.GetComponent<Image>().color.a;
        for (float t = 1f; t > 0.0f; t -= Time.deltaTime / aTime)
        {

            Color newColor = new Color(r1, g1, b1, Mathf.Lerp(alpha, aValue, t));
            reponse.GetComponent<Image>().color = newColor;
            yield return null;
        }

        StartCoroutine(FadeToContDw(reponse, 0f, 0.2f));

    }

}
