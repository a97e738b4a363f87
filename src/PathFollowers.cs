/*
 * Moves a ship along a board of Transform waypoints and runs the turn loop around it, keeping the
 * turn state on a shared DataController. Update turns a mouse click into a dice roll through
 * ClickDice. FixedUpdate reads the DataController flags, steps the ship one waypoint at a time,
 * and on arrival shows a boss, an item or merchant card, or a quiz card with a timer. Item effects
 * call MoveShip, whose coroutine teleports the ship and sets the flags for the next phase. At the
 * end of a game FixedUpdate either loads a result scene at once or opens a name entry whose
 * EnterName chooses the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using TMPro;

public class PathFollowers : MonoBehaviour {
    /// <summary>
    /// Waypoints indexed by board square; currentPoint and datacontroller.shipPosition both index
    /// into this array, and FixedUpdate can raise currentPoint to 41, so a full run reads path[41].
    /// </summary>
    public Transform[] path;
    /// <summary>
    /// Index of the waypoint the ship is heading to or standing on; set to 0 in Awake and before
    /// leaving for another scene.
    /// </summary>
    public int currentPoint;
    public int objectifPoint;
    /// <summary>
    /// Used as the rotation Lerp factor, which Unity clamps to 1, so a value of 2 snaps the ship to
    /// face its target at once; the move step is speed * deltaTime * 5, which is 0.2 units per 0.02
    /// s physics step at speed 2.
    /// </summary>
    public float speed = 2f;
    public float reachDist = 1.0f;
    public int countCardBoss = 3;
    /// <summary>
    /// Subtracted from the move target only until the first arrival, then set to 0: with
    /// shipPosition 0 and a roll of 4 the first move stops at index 3, and a later roll of 5 from
    /// index 3 stops at 8.
    /// </summary>
    private int firstJet = 1;
    private bool movePlayer = false;
    /// <summary>
    /// Starts true; MeteorShow plays only while it is false, and a dice click or closing the
    /// tutorial sets it false.
    /// </summary>
    private bool isTutoOn = true;
    /// <summary>
    /// Shared game state found by name in Awake; the turn flags, counters and score this class
    /// reads and writes live there.
    /// </summary>
    private DataController datacontroller;
    private SoundManager soundmanager;
    private GameManager gamemanager;
    public int testPlateauPoint = 0;
    public GameObject buttonPause;
    public GameObject buttonDice;
    public GameObject buttonRadio;
    public GameObject buttonPauseRadio;
    private ClickDice clickDice; //classe qui gère les clics
    public GameObject card;
    public Transform startSpawnPointCard;
    public GameObject itemCard;
    public GameObject marchandCard;
    public Transform startSpawnPointItemCard;
    public GameObject hackCard1;
    public TextMeshProUGUI numberHacks;
    public GameObject cristal;
    public TextMeshProUGUI numberCristaux;
    private GameObject smoke1;
    private GameObject smoke2;
    public GameObject boss1;
    public GameObject boss2;
    public GameObject boss3;
    public GameObject boss4;
    public GameObject boss5;
    public GameObject bossfire1;
    public GameObject bossfire2;
    public GameObject bossfire3;
    public GameObject bossfire4;
    public GameObject bossfire5;
    public GameObject panelMenu; //Panel pour le menu
    public bool affiche = false; // est ce que le Panel Menu est affiché ?
    private GameObject dice, player, loadShip; //Variable qui récupère le prefab du D6 
    public AudioSource playlistAudio; //audio source de la musique d'ambiance
    public GameObject timerCarteObject;
    public Transform timerPoint;
    public GameObject hSIObject;
    private TMP_InputField highScoreInput;
    private GameObject PanelInput;
    /// <summary>
    /// Result scene chosen by the win or lose block when a name must be entered; EnterName loads it
    /// when no bonus name matches.
    /// </summary>
    private string theSceneToLoad;
    public GameObject fireworks1; //feu d'artifice HS
    public GameObject fireworks2; //Feu d'artifice HS
    public GameObject PauseButton;
    public GameObject TextMedailleObject; //texte de la médaille
    public GameObject MedailleObject; //sortie de la médaille gagnée
    public GameObject NewVaisseauObject; //sortie du visuel de vaisseau gagnée
    private TextMeshProUGUI medailleText;
    public TextMeshProUGUI scoreHOF;
    public GameObject confirmeZone;
    public GameObject TutoButton;
    private ParticleSystem meteorParticle;
    private AudioSource meteorAlert;
    public GameObject cardItem;
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;
    public GameObject item6;
    public GameObject item7;
    public GameObject item8;
    public VideoPlayer videoPlayer;
    public AudioSource videoPlayerAudio;
    public GameObject CommodorePET;
    public GameObject effectMoveAv; //GameObjet contenant la partie cloned pour l'effet d'avancement speed gold flare starsphere
    public GameObject effectMoveRe;//GameObjet contenant la partie cloned pour l'effet de recul speed gold flare
    public GameObject hackPerteEffect;
    public GameObject lifePerteEffect;
    public GameObject scorePerteEffect;
    private Text textCredit;
    private TextMeshProUGUI textCristal;
    private TextMeshProUGUI textHack;
    /// <summary>
    /// Quiz card spawned by AfficheCarte or PlayCardInst; HideCard, and AffTutoPanel during a quiz,
    /// need it to be set.
    /// </summary>
    private GameObject cardActive;
    /// <summary>
    /// Item card found by name in AfficheItemButton two seconds after it spawns; it is null until
    /// then.
    /// </summary>
    private GameObject cardItemActive;
    /// <summary>
    /// Button shown by AfficheButton two seconds after a quiz card spawns and hidden in Awake.
    /// </summary>
    public GameObject activeCard;
    public GameObject activeCardItem;
    public GameObject codeBonus; //bonus texte easter egg
    public GameObject tutoPanel;
    public Button tutoButton;
    public Button butNextSong;
    public RandomPlaylist rndPlay;
    public Slider sliderVolumeMusique;
    /// <summary>
    /// GameObject of the music slider, compared in Update with the selected UI object so dragging
    /// the slider does not roll the dice.
    /// </summary>
    private GameObject sliderVolume;
    public GameObject dealImage;
    public TMP_InputField nameInputField;


    // Use this for initialization
    void Awake () {
        // GameObject.Find returns only active objects, so every object looked up by name in Awake
        // must be active when the scene loads; if one is missing, the GetComponent call that
        // follows throws.
        dice = GameObject.Find("d6"); //Fait le lien entre le code et le visuel du dé dans la scène
        GameObject datacontrollerObject = GameObject.Find("DataController"); //Fait le lien entre le code et le DataController dans la scène
        datacontroller = datacontrollerObject.GetComponent<DataController>();
        GameObject soundmanagerObject = GameObject.Find("Soundmanager"); //Fait le lien entre le code et le SoundManager dans la scène
        soundmanager = soundmanagerObject.GetComponent<SoundManager>();
        GameObject gamemanagerObject = GameObject.Find("GameManager"); //Fait le lien entre le code et le GameManager dans la scène
        gamemanager = gamemanagerObject.GetComponent<GameManager>();
        GameObject objectClickDice = GameObject.Find("d6");
        clickDice = objectClickDice.GetComponent<ClickDice>();
        meteorParticle = GameObject.Find("MeteorParticleViolet").GetComponent<ParticleSystem>();
        meteorAlert = GameObject.Find("MeteorParticleViolet").GetComponent<AudioSource>();

        currentPoint = 0;

        // The ship prefab is loaded from a Resources path built from the chosen ship name and made
        // a child of this object, so it follows every move and turn applied to transform.
        loadShip = Resources.Load("Ships/" + datacontroller.nameShip, typeof(GameObject)) as GameObject;

        player = Instantiate(loadShip, transform);

        // The ship prefab must carry an AudioSource; its clip becomes the sound manager's ship
        // sound.
        soundmanager.shipSound = player.GetComponent<AudioSource>().clip;

        // A stored effects volume is applied to the game manager, the sound manager and the meteor
        // alert. Without one, the first two are set to full volume and the alert keeps its own
        // setting.
        if (PlayerPrefs.HasKey("VolumeFX"))
        {
            gamemanager.GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
            soundmanager.GetComponent<AudioSource>().volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
            meteorAlert.volume = EncryptedPlayerPrefs.GetFloat("VolumeFX");
        }
        else
        {
            soundmanager.GetComponent<AudioSource>().volume = 1f;
            gamemanager.GetComponent<AudioSource>().volume = 1f;
        }

        playlistAudio = GameObject.Find("PlaylistManager").GetComponent<AudioSource>();

        highScoreInput = hSIObject.GetComponent<TMP_InputField>();

        // Name entry stays hidden until a new high score is reached at the end of a game.
        hSIObject.SetActive(false);

        // Found before being hidden because Find cannot locate inactive objects; the kept
        // reference lets the win and lose blocks show it again.
        PanelInput = GameObject.Find("PanelInput");
        PanelInput.SetActive(false);

        confirmeZone.SetActive(false);

        // Smoke objects are fetched while still active, then hidden; FixedUpdate shows them as
        // crystals run low.
        smoke1 = GameObject.Find("Smoke1");
        smoke2 = GameObject.Find("Smoke2");
        smoke1.SetActive(false);
        smoke2.SetActive(false);

        // Boss models and their fire effects start hidden; FixedUpdate shows a boss when the ship
        // stops on its square, and the bossfire flag shows the fire for the current square.
        boss1.SetActive(false);
        boss2.SetActive(false);
        boss3.SetActive(false);
        boss4.SetActive(false);
        boss5.SetActive(false);
        bossfire1.SetActive(false);
        bossfire2.SetActive(false);
        bossfire3.SetActive(false);
        bossfire4.SetActive(false);
        bossfire5.SetActive(false);
        activeCard.SetActive(false);
        activeCardItem.SetActive(false);

        // Fireworks play only when a win also beats the stored high score.
        fireworks1.GetComponent<ParticleSystem>().Stop();
        fireworks2.GetComponent<ParticleSystem>().Stop();

        medailleText = MedailleObject.GetComponent<TextMeshProUGUI>();
        TextMedailleObject.SetActive(false);
        MedailleObject.SetActive(false);
        NewVaisseauObject.SetActive(false);

        numberCristaux.text = datacontroller.cristauxCount.ToString();

        cardItem.SetActive(false);
        CommodorePET.SetActive(false);

        hackPerteEffect.SetActive(false);
        lifePerteEffect.SetActive(false);
        scorePerteEffect.SetActive(false);

        textCredit = GameObject.Find("Score").GetComponent<Text>();
        textCristal = GameObject.Find("NbCristalText").GetComponent<TextMeshProUGUI>();
        textHack = GameObject.Find("NbHackText").GetComponent<TextMeshProUGUI>();

        // Bonus text is shown again by EnterName when a bonus name is entered.
        if (codeBonus.activeInHierarchy)
        {
            codeBonus.SetActive(false);
        }

        dealImage.SetActive(false);
    }
    // Start is called before the first frame update
    private void Start()
    {
        affiche = false;
        panelMenu.SetActive(false);

        // Credits are padded to five digits: a score of 42 reads CREDITS : 00042.
        textCredit.text = "CREDITS : " + datacontroller.score.ToString("00000");
        numberHacks.text = datacontroller.hackNb.ToString();
        // The hack card button starts disabled whatever the hack count.
        hackCard1.GetComponent<Button>().interactable = false;
        numberCristaux.text = datacontroller.cristauxCount.ToString();

        // Both delays are drawn once, here: the first meteor comes 30 to 60 s after start, then
        // again at a fixed gap of 180 to 360 s, until CancelInvoke at the end of the game.
        InvokeRepeating("MeteorShow", UnityEngine.Random.Range(30f, 60f), UnityEngine.Random.Range(180f, 360f));

        GameObject plateau = GameObject.Find("Planche");

        GameObject table = GameObject.Find("Table");

        // encours picks the board and table materials, so both arrays need an element at that
        // index.
        plateau.GetComponent<Renderer>().material = datacontroller.plateau[datacontroller.encours];
        table.GetComponent<Renderer>().material = datacontroller.table[datacontroller.encours];

        sliderVolume = sliderVolumeMusique.gameObject;
    }


    /// <summary>
    /// Hides the tutorial panel after four seconds.
    /// </summary>
    IEnumerator AfficheTutoPanel()
    {
        yield return new WaitForSeconds(4f);
        tutoPanel.SetActive(false);
    }

    /// <summary>
    /// Toggles the tutorial panel, then hides the card in play while the panel is open and shows it
    /// again once the panel is closed.
    /// </summary>
    public void AffTutoPanel()
    {
        if (tutoPanel.activeInHierarchy==true)
        {
            tutoPanel.SetActive(false);
            isTutoOn = false;
        }
        else
        {
            tutoPanel.SetActive(true);
            isTutoOn = true;
        }

        // cardActive is the quiz card in play, set when it spawns.
        if(isTutoOn == false && datacontroller.playCard == true)
        {
            // Closing the tutorial during a quiz shows the card again and, if an active object
            // named Continue exists, starts its looping alpha fade.
            cardActive.SetActive(true);
            GameObject buttonPanelCarte = GameObject.Find("Continue");
            if (buttonPanelCarte)
            {
                StartCoroutine(FadeToContDw(buttonPanelCarte, 0.0f, 1.0f));
            }
            else
            {
                StopCoroutine("FadeToContDw");
            }
        }
        else if (isTutoOn == true && datacontroller.playCard == true)
        {
            // Opening the tutorial during a quiz hides the card as HideCard does: its Animator is
            // turned off, the meteor is stopped, and the meteor object is turned off and back on.
            cardActive.GetComponent<Animator>().enabled = false;
            meteorParticle.Stop();
            meteorAlert.Stop();
            GameObject meteor = GameObject.Find("MeteorParticleViolet");
            meteor.SetActive(false);
            meteor.SetActive(true);
            cardActive.SetActive(false);
        }

        // The same two cases apply to an item card once isfaceItemdone is set; if both flags are
        // set, both blocks run in one call.
        if (isTutoOn == false && datacontroller.isfaceItemdone == true)
        {
            cardItemActive.SetActive(true);
            GameObject buttonPanelItemCarte = GameObject.Find("Continue");
            if (buttonPanelItemCarte)
            {
                StartCoroutine(FadeToContDw(buttonPanelItemCarte, 0.0f, 1.0f));
            }
            else
            {
                StopCoroutine("FadeToContDw");
            }
        }
        else if (isTutoOn == true && datacontroller.isfaceItemdone == true)
        {
            cardItemActive.GetComponent<Animator>().enabled = false;
            meteorParticle.Stop();
            meteorAlert.Stop();
            GameObject meteor = GameObject.Find("MeteorParticleViolet");
            meteor.SetActive(false);
            meteor.SetActive(true);
            cardItemActive.SetActive(false);
        }
    }


    /// <summary>
    /// Called by InvokeRepeating; a meteor that falls due while the tutorial is open is skipped,
    /// not delayed.
    /// </summary>
    private void MeteorShow()
    {
        if(isTutoOn == false)
        {
            meteorAlert.Play();
            meteorParticle.Play();
        }
    }

    // FixedUpdate is called once per physics step
    private void FixedUpdate()
    {

        // Runs once per win because isEndWin is cleared and endGame is set at once; it waits while
        // afterItemTirage is true, so a teleport in WaitShip finishes first.
        if (datacontroller.isEndWin && datacontroller.endGame == false && datacontroller.afterItemTirage==false)
        {
            butNextSong.enabled = false;
            rndPlay.enabled = false;

            datacontroller.isEndWin = false;
            datacontroller.endGame = true;
            datacontroller.isBossPhase = false;
            datacontroller.playCard = false;
            datacontroller.playDice = false;
            datacontroller.playHack = false;
            datacontroller.moveSpaceship = false;

            playlistAudio.Stop();

            // Cancels the repeating MeteorShow so no meteor starts after the game has ended.
            CancelInvoke();

            meteorAlert.Stop();
            meteorParticle.Stop();

            soundmanager.PlaySingle(soundmanager.VictorySound);

            // Medal levels 1, 2 and 3 append inline sprites 16, 17 and 18 to the medal text; any
            // other value adds nothing.
            if(datacontroller.isMedal == 1)
            {
                medailleText.text += "<sprite=16>";
            }
            else if(datacontroller.isMedal == 2)
            {
                medailleText.text += "<sprite=17>";
            }
            else if (datacontroller.isMedal == 3)
            {
                medailleText.text += "<sprite=18>";
            }

            dice.SetActive(false);

            // The 1000 bonus is added before the score is shown and compared with the stored high
            // score, so it can decide whether name entry opens.
            if(datacontroller.onlyGoodRep == true)
            {
                datacontroller.score = datacontroller.score + 1000;
            }

            MedailleObject.SetActive(true);
            TextMedailleObject.SetActive(true);
            scoreHOF.text = "score : " + datacontroller.score.ToString("000000");

            if (datacontroller.shipWin > 0) //verfier si on à gagné un nouveau vaisseau, l'enlever de la liste pour pas avoir de double à la prochaine partie
            {
                NewVaisseauObject.SetActive(true);
                datacontroller.shipWin--;
                EncryptedPlayerPrefs.SetInt("ShipWin", datacontroller.shipWin);
            }

            // A score above the value stored under 9HScore opens name entry and fireworks and
            // leaves the scene change to EnterName; otherwise the win scene loads at once.
            if (datacontroller.score > EncryptedPlayerPrefs.GetInt("9HScore")) //on vérifie si on a un meilleur score.
            {
                PanelInput.SetActive(true);
                nameInputField.ActivateInputField();
                nameInputField.Select();
                hSIObject.SetActive(true);
                fireworks1.GetComponent<ParticleSystem>().Play();
                fireworks2.GetComponent<ParticleSystem>().Play();
                theSceneToLoad = "Ecran_Win";
                datacontroller.sceneToLoad = "Ecran_Win";
            }
            else
            {
                //change de scène pour l'écran de victoire 
                SceneManager.LoadScene("Ecran_Win");
            }
        }

        // Unlike the win block, this runs whenever isEndLose is set, with no endGame or
        // afterItemTirage check, and it sets the medal to 0 before any name is saved.
        if (datacontroller.isEndLose)
        {
            butNextSong.enabled = false;
            rndPlay.enabled = false;

            datacontroller.isEndLose = false;
            datacontroller.isBossPhase = false;
            datacontroller.playCard = false;
            datacontroller.playDice = false;
            datacontroller.playHack = false;
            datacontroller.moveSpaceship = false;
            datacontroller.isMedal = 0;

            dice.SetActive(false);

            CancelInvoke();

            meteorAlert.Stop();
            meteorParticle.Stop();

            if (datacontroller.score > EncryptedPlayerPrefs.GetInt("9HScore")) //on vérifie si on a un meilleur perdant.
            {
                PanelInput.SetActive(true);
                hSIObject.SetActive(true);
                theSceneToLoad = "Ecran_Loose";
                datacontroller.sceneToLoad = "Ecran_Loose";
            }
            else
            {
                //change de scène pour l'écran de défaite 
                SceneManager.LoadScene("Ecran_Loose");
            }

        }

        // A one-shot flag: it is cleared at once, and the fire effect shown is the one for the
        // boss square the ship is on, from 7, 15, 23, 31 or 39.
        if (datacontroller.bossfire)
        {
            datacontroller.bossfire = false;
            if (currentPoint == 7)
            {
                bossfire1.SetActive(true);
            }
            if (currentPoint == 15)
            {
                bossfire2.SetActive(true);
            }
            if (currentPoint == 23)
            {
                bossfire3.SetActive(true);
            }
            if (currentPoint == 31)
            {
                bossfire4.SetActive(true);
            }
            if (currentPoint == 39)
            {
                bossfire5.SetActive(true);
            }
        }

        // Movement runs only while moveSpaceship is set; each physics step either moves toward the
        // current waypoint, moves on to the next index, or handles arrival.
        if (datacontroller.moveSpaceship && movePlayer == false)
        {
            // Same smoke rule as at the end of FixedUpdate, applied while the ship moves.
            if (datacontroller.cristauxCount > 2)
            {
                if (smoke2.activeInHierarchy == true || smoke1.activeInHierarchy == true)
                {
                    smoke2.SetActive(false);
                    smoke1.SetActive(false);
                }
            }
            if (datacontroller.cristauxCount == 2)
            {
                if (smoke2.activeInHierarchy == false)
                {
                    smoke2.SetActive(true);
                }
                if (smoke1.activeInHierarchy == true)
                {
                    smoke1.SetActive(false);
                }
            }
            if (datacontroller.cristauxCount == 1)
            {
                smoke2.SetActive(true);
                smoke1.SetActive(true);
            }

            // isfacedone is cleared on every step of a move.
            datacontroller.isfacedone = false;

            // Still travelling to the current waypoint, unless a boss square has already stopped
            // the ship.
            if ((transform.position != path[currentPoint].position) && (datacontroller.onBossCase == false))
            {

                // All per-item values are reset on each travelling step, so no item result carries
                // over into the next square.
                datacontroller.itemPhase = false;
                datacontroller.repItemFalse = false;
                datacontroller.isItemPhase = datacontroller.item_boss = datacontroller.item_get_ready = false;
                datacontroller.valueFailItem = datacontroller.valueItem = datacontroller.valueSuccesItem = datacontroller.moveShipItem = 0;
                datacontroller.repItemFalse = datacontroller.indiceItem = datacontroller.afterItemTirage = false;
                datacontroller.pointsDeItem = datacontroller.nbPerteCristal = 1;
                datacontroller.pos_boss = datacontroller.pos_get_ready = 0;
                datacontroller.carteRepItem = datacontroller.nbCartes = 0;

                // The ship turns toward the waypoint before moving toward it.
                Quaternion targetRotation = Quaternion.LookRotation(path[currentPoint].position - transform.position);
                transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, speed);
                transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, speed * Time.deltaTime * 5);


                // Passing a boss square that has not been fought, or square 41, sets the roll to 0
                // so the target drops below currentPoint and the ship stops there: from 3 with a
                // roll of 6 the target 9 becomes 3, so the ship halts at 7.
                if (currentPoint == 7 && datacontroller.bossPhase1 == false)
                {
                    datacontroller.diceValue = 0;
                }
                else if (currentPoint == 15 && datacontroller.bossPhase2 == false)
                {
                    datacontroller.diceValue = 0;
                }
                else if (currentPoint == 23 && datacontroller.bossPhase3 == false)
                {
                    datacontroller.diceValue = 0;
                }
                else if (currentPoint == 31 && datacontroller.bossPhase4 == false)
                {
                    datacontroller.diceValue = 0;
                }
                else if (currentPoint == 39 && datacontroller.bossPhase5 == false)
                {
                    datacontroller.diceValue = 0;
                }
                else if (currentPoint == 41)
                {
                    datacontroller.diceValue = 0;
                }
            }
            else if (currentPoint < (datacontroller.shipPosition + datacontroller.diceValue - firstJet))
            {
                if (datacontroller.onBossCase == false && currentPoint < 41)
                {
                    currentPoint++;
                }
            }
            else
            {
                // Arrived: an unfought boss square shows its boss, marks that phase done so it
                // triggers only once, and plays the boss sound.
                if (currentPoint == 7 && datacontroller.bossPhase1== false)
                {
                    boss1.SetActive(true);
                    datacontroller.onBossCase = true;
                    datacontroller.isBossPhase = true;
                    datacontroller.bossPhase1 = true;
                    gamemanager.PlaySingle(gamemanager.bossSound);
                    datacontroller.afterItemTirage = false;
                }
                else if (currentPoint == 15 && datacontroller.bossPhase2 == false)
                {
                    boss2.SetActive(true);
                    datacontroller.onBossCase = true;
                    datacontroller.isBossPhase = true;
                    datacontroller.bossPhase2 = true;
                    gamemanager.PlaySingle(gamemanager.bossSound);
                    datacontroller.afterItemTirage = false;
                }
                else if (currentPoint == 23 && datacontroller.bossPhase3 == false)
                {
                    boss3.SetActive(true);
                    datacontroller.onBossCase = true;
                    datacontroller.isBossPhase = true;
                    datacontroller.bossPhase3 = true;
                    gamemanager.PlaySingle(gamemanager.bossSound);
                    datacontroller.afterItemTirage = false;
                }
                else if (currentPoint == 31 && datacontroller.bossPhase4 == false)
                {
                    boss4.SetActive(true);
                    datacontroller.onBossCase = true;
                    datacontroller.isBossPhase = true;
                    datacontroller.bossPhase4 = true;
                    gamemanager.PlaySingle(gamemanager.bossSound);
                    datacontroller.afterItemTirage = false;
                }
                else if (currentPoint == 39 && datacontroller.bossPhase5 == false)
                {
                    boss5.SetActive(true);
                    datacontroller.onBossCase = true;
                    datacontroller.isBossPhase = true;
                    datacontroller.bossPhase5 = true;
                    gamemanager.PlaySingle(gamemanager.bossSound);
                    datacontroller.afterItemTirage = false;
                }
                else if ((Array.IndexOf(datacontroller.itemCases, currentPoint) > -1) && datacontroller.itemPhase == false && datacontroller.isItemPhase == false)
                {
                    // Stopping on a square listed in itemCases starts an item phase, unless one is
                    // already running.
                    datacontroller.onItemCase = true;
                    datacontroller.isItemPhase = true;
                    datacontroller.itemPhase = true;
                    gamemanager.PlaySingle(gamemanager.itemSound);
                }

                // Square 40 or beyond ends the game with a win and adds pointsEndGame; the win
                // block at the top handles it on a later step.
                if (currentPoint >= 40 && datacontroller.isEndWin == false)
                {
                    datacontroller.isEndWin = true;
                    datacontroller.endGame = false;

                    datacontroller.score = datacontroller.score + datacontroller.pointsEndGame;
                }
                else
                {
                    // From here on the target uses the full roll, and the stop square becomes the
                    // start of the next move.
                    firstJet = 0;

                    datacontroller.shipPosition = currentPoint;
                    datacontroller.diceValue = 0;

                    // The item card's action comes from allItemData at indexItemCard; a merchant
                    // action shows the merchant card, any other action the item card.
                    if (datacontroller.onItemCase)
                    {
                        datacontroller.onItemCase = false;
                        datacontroller.actionItem = datacontroller.allItemData.cardsItem[datacontroller.indexItemCard].actionItem;
                        if (datacontroller.actionItem != CardItemVar.Action.marchand)
                        {
                            AfficheItemCarte();
                        }
                        else
                        {
                            AfficheMarchandCarte();
                        }
                    }
                    else if (datacontroller.isItemPhase == false && datacontroller.afterItemTirage == false)
                    {
                        // Normal stop: refresh the HUD, stop moving, deal a quiz card with its
                        // timer, and allow a hack when any are left.
                        textHack.text = datacontroller.hackNb.ToString();
                        textCristal.text = datacontroller.cristauxCount.ToString();
                        textCredit.text = "CREDITS : " + datacontroller.score.ToString("00000");

                        datacontroller.moveSpaceship = false;
                        AfficheCarte();

                        AfficheCompteurTemps();

                        datacontroller.playCard = true;
                        datacontroller.afterItemTirage = false;

                        if (datacontroller.hackNb > 0)
                        {
                            datacontroller.playHack = true;
                        }
                    }
                    else if (datacontroller.isItemPhase == false && datacontroller.afterItemTirage == true)
                    {
                        // Stop after an item teleport: no card is dealt and the dice is offered
                        // again.
                        textHack.text = datacontroller.hackNb.ToString();
                        textCristal.text = datacontroller.cristauxCount.ToString();
                        textCredit.text = "CREDITS : " + datacontroller.score.ToString("00000");

                        datacontroller.playCard = false;
                        datacontroller.playHack = false;
                        datacontroller.playDice = true;

                        datacontroller.moveSpaceship = false;
                    }
                }
            }
        }

        if (datacontroller.playDice && datacontroller.afterItemTirage == false)
        { //gere l'affichage de dé à chaque retour sur carte
            // On every step while the dice is in play, the dice and pause button are enabled, loss
            // effects are hidden and the boss phase is cleared.
            dice.SetActive(true);
            PauseButton.GetComponent<Button>().enabled = true;
            if (hackPerteEffect.activeSelf)
            {
                hackPerteEffect.SetActive(false);
            }
            if (scorePerteEffect.activeSelf)
            {
                scorePerteEffect.SetActive(false);
            }
            if (lifePerteEffect.activeSelf)
            {
                lifePerteEffect.SetActive(false);
            }
            datacontroller.isBossPhase = false;
        }

        // Two or fewer crystals show damage smoke: more than 2 hides both, exactly 2 shows only
        // smoke2, exactly 1 shows both, and 0 or less leaves them as they are.
        if (datacontroller.cristauxCount > 2)
        {
            if (smoke2.activeInHierarchy == true || smoke1.activeInHierarchy == true)
            {
                smoke2.SetActive(false);
                smoke1.SetActive(false);
            }
        }
        if (datacontroller.cristauxCount == 2)
        {
            if (smoke2.activeInHierarchy == false)
            {
                smoke2.SetActive(true);
            }
            if (smoke1.activeInHierarchy == true)
            {
                smoke1.SetActive(false);
            }
        }
        if (datacontroller.cristauxCount == 1)
        {
            smoke2.SetActive(true);
            smoke1.SetActive(true);
        }
    }

    void Update() {
        // Escape works only while the pause button is visible, so it cannot open the menu after
        // the pause button is hidden.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PauseButton.activeSelf)
            {
                MenuPause();
            }
        }

        // A click anywhere rolls the dice only during the dice phase, with the menu closed, no
        // teleport running, and no listed button or the volume slider selected, so pressing those
        // controls does not also roll.
        if (Input.GetMouseButtonDown(0) && datacontroller.playDice && affiche == false && EventSystem.current.currentSelectedGameObject != buttonDice && EventSystem.current.currentSelectedGameObject != buttonPauseRadio && EventSystem.current.currentSelectedGameObject != buttonPause && EventSystem.current.currentSelectedGameObject != buttonRadio && EventSystem.current.currentSelectedGameObject != TutoButton && EventSystem.current.currentSelectedGameObject != sliderVolume && datacontroller.enMouvement == false) {
            clickDice.Click();
            tutoPanel.SetActive(false);
            isTutoOn = false;

        }
    }

    /// <summary>
    /// Refreshes the HUD, spawns the quiz card and schedules its hide button; callers set the
    /// playCard flag themselves.
    /// </summary>
    public void AfficheCarte()
    {
        textHack.text = datacontroller.hackNb.ToString();
        textCristal.text = datacontroller.cristauxCount.ToString();
        textCredit.text = "CREDITS : " + datacontroller.score.ToString("00000");

        // Spawned as a child of the spawn point and kept in cardActive for the hide and tutorial
        // toggles.
        cardActive = Instantiate(card, startSpawnPointCard);
        StartCoroutine(AfficheButton());
    }

    /// <summary>
    /// Item and merchant cards spawn at their own point; AfficheItemButton then shows the hide
    /// button.
    /// </summary>
    private void AfficheItemCarte()
    {
        Instantiate(itemCard, startSpawnPointItemCard);
        StartCoroutine(AfficheItemButton());
    }

    private void AfficheMarchandCarte()
    {
        Instantiate(marchandCard, startSpawnPointItemCard);
        StartCoroutine(AfficheItemButton());
    }

    /// <summary>
    /// Shows the hide button 2 s after the quiz card spawns, then turns the card face up.
    /// </summary>
    IEnumerator AfficheButton()
    {
        yield return new WaitForSeconds(2.0f);
        activeCard.SetActive(true);
        // The card is face up: its script loads the question, once.
        datacontroller.isface = true;
    }

    /// <summary>
    /// After two seconds, shows the item hide button and looks up the card named ItemCard(Clone),
    /// the name Unity gives an instance of a prefab named ItemCard.
    /// </summary>
    IEnumerator AfficheItemButton()
    {
        yield return new WaitForSeconds(2.0f);
        activeCardItem.SetActive(true);
        cardItemActive = GameObject.Find("ItemCard(Clone)");
    }
    /// <summary>
    /// A timer is spawned only when TimeLevel is below 6; it sits under timerPoint, tilted 82
    /// degrees about X, and countdown is set for it.
    /// </summary>
    private void AfficheCompteurTemps()
    {
        if (datacontroller.TimeLevel < 6)
        {
            Instantiate(timerCarteObject, timerPoint.position, Quaternion.Euler(82f, 0f, 0f), timerPoint);
            datacontroller.countdown = true;
        }
    }

    /// <summary>
    /// Restores the stored crystal and hack levels before Initialisation, then returns to the
    /// options scene.
    /// </summary>
    public void Recommencer()
    {
        soundmanager.StopSingle(soundmanager.winSound);
        soundmanager.StopSingle(soundmanager.loseSound);
        playlistAudio.Stop();

        datacontroller.endGame = false;

        if (PlayerPrefs.HasKey("LifeLevel"))
        {
            datacontroller.cristauxCount = EncryptedPlayerPrefs.GetInt("LifeLevel");
        }

        if (PlayerPrefs.HasKey("HackLevel"))
        {
            datacontroller.hackNb = EncryptedPlayerPrefs.GetInt("HackLevel");
        }

        datacontroller.Initialisation();

        currentPoint = 0;
        SceneManager.LoadScene("Options");

    }

    /// <summary>
    /// Same reset as Recommencer without restoring stored levels, then loads the main menu.
    /// </summary>
    public void Menu()
    {
        soundmanager.StopSingle(soundmanager.winSound);
        soundmanager.StopSingle(soundmanager.loseSound);
        playlistAudio.Stop();

        datacontroller.endGame = false;
        datacontroller.Initialisation();

        currentPoint = 0;
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Swaps the pause menu for the quit confirmation; Oui quits, Non brings the menu back.
    /// </summary>
    public void Exit()
    {
        confirmeZone.SetActive(true);
        panelMenu.SetActive(false);
    }

    public void Oui()
    {
        Application.Quit();
    }

    public void Non()
    {
        confirmeZone.SetActive(false);
        panelMenu.SetActive(true);
        PauseButton.SetActive(true);
    }

    /// <summary>
    /// Opening the menu hides the first child of any quiz or item card in play, and closing it
    /// shows it again. A card that is hidden, not yet spawned or already gone is left as it is.
    /// </summary>
    public void MenuPause()
    {
        affiche = !affiche; //action sur variable d'affichage

        if (affiche)
        {
            tutoPanel.SetActive(false);
            // While the menu is open the tutorial panel is hidden and its button disabled, so it
            // cannot be toggled over the menu.
            tutoButton.interactable = false;
            if (datacontroller.playCard && GameObject.Find("QuizCarte(Clone)"))
            {
                GameObject.Find("QuizCarte(Clone)").transform.GetChild(0).gameObject.SetActive(false);
            }
            if (datacontroller.isItemPhase && GameObject.Find("ItemCard(Clone)"))
            {
                GameObject.Find("ItemCard(Clone)").transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else
        {
            tutoButton.interactable = true;
            if (datacontroller.playCard && GameObject.Find("QuizCarte(Clone)"))
            {
                GameObject.Find("QuizCarte(Clone)").transform.GetChild(0).gameObject.SetActive(true);
            }
            if (datacontroller.isItemPhase && GameObject.Find("ItemCard(Clone)"))
            {
                GameObject.Find("ItemCard(Clone)").transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        panelMenu.SetActive(affiche);
    }

    /// <summary>
    /// Caps a successful item move at the distance to the next boss square: from 25, a value of 7
    /// or more becomes 6, landing on 31. Smaller values and squares not listed leave
    /// valueSuccesItem unchanged.
    /// </summary>
    public void testPositionValueSuccesItem(int value)
    {
        if (datacontroller.shipPosition == 5 && value >= 3)
        {
            datacontroller.valueSuccesItem = 2;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 11 && value >= 5)
        {
            datacontroller.valueSuccesItem = 4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 19 && value >= 5)
        {
            datacontroller.valueSuccesItem = 4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 25 && value >= 7)
        {
            datacontroller.valueSuccesItem = 6;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 29 && value >= 3)
        {
            datacontroller.valueSuccesItem = 2;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 33 && value >= 7)
        {
            datacontroller.valueSuccesItem = 6;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 35 && value >= 5)
        {
            datacontroller.valueSuccesItem = 4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 37 && value >= 3)
        {
            datacontroller.valueSuccesItem = 2;
            datacontroller.isBossPhase = false;
        }
    }

    /// <summary>
    /// Caps a failed item move so it stops on the previous boss square, or on 0 from square 5: from
    /// 29, a value of -7 or less becomes -6, landing on 23. Milder values and squares not listed
    /// leave valueFailItem unchanged.
    /// </summary>
    public void testPositionValueFailItem(int value)
    {
        if (datacontroller.shipPosition == 5 && value <= -6)
        {
            datacontroller.valueFailItem = -5;
        }
        else if (datacontroller.shipPosition == 11 && value <= -5)
        {
            datacontroller.valueFailItem = -4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 19 && value <= -5)
        {
            datacontroller.valueFailItem = -4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 25 && value <= -3)
        {
            datacontroller.valueFailItem = -2;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 29 && value <= -7)
        {
            datacontroller.valueFailItem = -6;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 33 && value <= -3)
        {
            datacontroller.valueFailItem = -2;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 35 && value <= -5)
        {
            datacontroller.valueFailItem = -4;
            datacontroller.isBossPhase = false;
        }
        else if (datacontroller.shipPosition == 37 && value <= -7)
        {
            datacontroller.valueFailItem = -6;
            datacontroller.isBossPhase = false;
        }
    }

    /// <summary>
    /// True only for the five boss squares 7, 15, 23, 31 and 39.
    /// </summary>
    public bool IsCaseBoss(int position)
    {
        if (position == 7 || position == 15 || position == 23 || position == 31 || position == 39)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Teleports the ship by depValue squares over two waits of timewait, then sets the flags that
    /// choose the next phase; enMouvement blocks dice clicks until it ends.
    /// </summary>
    IEnumerator WaitShip(float timewait, int depValue)
    {
        datacontroller.enMouvement = true;
        // The effect and the new transform use shipPosition + depValue, while currentPoint grows
        // by depValue, so both must match on entry and the sum must be a valid path index.
        GameObject moveEffect = Instantiate(effectMoveAv, path[(datacontroller.shipPosition+depValue)].position, Quaternion.identity);
        GameObject vaisseau = GameObject.FindGameObjectWithTag("Vaisseau_Player");

        gamemanager.PlaySingle(gamemanager.shipDesappear);
        vaisseau.SetActive(false);
        effectMoveAv.SetActive(true);
        // Ship hidden for the first wait, moved, then shown after the second: 8 s in all with
        // MoveShip's 4.
        yield return new WaitForSeconds(timewait);
        transform.position = path[(datacontroller.shipPosition + depValue)].position;
        transform.rotation = path[(datacontroller.shipPosition + depValue)].rotation;
        currentPoint = currentPoint + depValue;
        datacontroller.shipPosition = currentPoint;
        gamemanager.PlaySingle(gamemanager.shipAppear);
        yield return new WaitForSeconds(timewait);
        vaisseau.SetActive(true);
        Destroy(moveEffect);


        // Landing on an unfought boss square makes FixedUpdate stop there and show the boss; a
        // boss already fought only ends the item draw.
        if (currentPoint == 7)
        {
            if (datacontroller.bossPhase1 == false)
            {
                datacontroller.onBossCase = true;
                datacontroller.isBossPhase = true;
                datacontroller.moveSpaceship = true;
                datacontroller.playDice = false;
                datacontroller.playCard = true;
            }
            else
            {
                datacontroller.afterItemTirage = false;
            }
        }
        else if (currentPoint == 15)
        {
            if (datacontroller.bossPhase2 == false)
            {
                datacontroller.onBossCase = true;
                datacontroller.isBossPhase = true;
                datacontroller.moveSpaceship = true;
                datacontroller.playDice = false;
                datacontroller.playCard = true;
            }
            else
            {
                datacontroller.afterItemTirage = false;
            }
        }
        else if (currentPoint == 23)
        {
            if (datacontroller.bossPhase3 == false)
            {
                datacontroller.onBossCase = true;
                datacontroller.isBossPhase = true;
                datacontroller.moveSpaceship = true;
                datacontroller.playDice = false;
                datacontroller.playCard = true;
            }
            else
            {
                datacontroller.afterItemTirage = false;
            }
        }
        else if (currentPoint == 31)
        {
            if (datacontroller.bossPhase4 == false)
            {
                datacontroller.onBossCase = true;
                datacontroller.isBossPhase = true;
                datacontroller.moveSpaceship = true;
                datacontroller.playDice = false;
                datacontroller.playCard = true;
            }
            else
            {
                datacontroller.afterItemTirage = false;
            }
        }
        else if (currentPoint == 39)
        {
            if (datacontroller.bossPhase5 == false)
            {
                datacontroller.onBossCase = true;
                datacontroller.isBossPhase = true;
                datacontroller.moveSpaceship = true;
                datacontroller.playDice = false;
                datacontroller.playCard = true;
            }
            else
            {
                datacontroller.afterItemTirage = false;
            }
        }
        else if (Array.IndexOf(datacontroller.itemCases, currentPoint) > -1 && datacontroller.isItemPhase == false)
        {
            // Landing on another item square with no item phase running resumes movement without a
            // card, so FixedUpdate's arrival logic starts the new item phase.
            datacontroller.isItemPhase = false;
            datacontroller.moveSpaceship = true;
            datacontroller.playDice = false;
            datacontroller.playCard = false;
            datacontroller.afterItemTirage = false;
        }
        else if (datacontroller.valueSuccesItem == 0 && datacontroller.valueFailItem == 0 && datacontroller.item_boss == false && datacontroller.item_get_ready == false)
        {
            // A plain landing with no capped item value and no boss or ready item resumes movement
            // with a card in play.
            datacontroller.moveSpaceship = true;
            datacontroller.playDice = false;
            datacontroller.playCard = true;
            datacontroller.afterItemTirage = false;
        }
        else if (datacontroller.item_boss == true || datacontroller.item_get_ready == true)
        {
            datacontroller.moveSpaceship = true;
            datacontroller.playDice = false;
            datacontroller.playCard = true;
            datacontroller.afterItemTirage = false;
        }
        else
        {
            datacontroller.afterItemTirage = false;
        }

        // A teleport to square 40 or beyond triggers the win block on the next step.
        if (currentPoint >= 40)
        {
            datacontroller.endGame = false; //fin de jeu
            datacontroller.isEndWin = true;
            datacontroller.afterItemTirage = false;
        }

        // Conditional items and immediate movement items always resume card play, overriding the
        // branch chosen above.
        if (datacontroller.actionItem == CardItemVar.Action.condition || (datacontroller.actionItem == CardItemVar.Action.immediat && datacontroller.categorieItem == CardItemVar.Categorie.deplacement))
        {
            datacontroller.moveSpaceship = true;
            datacontroller.playDice = false;
            datacontroller.playCard = true;
            datacontroller.afterItemTirage = false;
            datacontroller.isItemPhase = false;
        }

        // Item values are cleared whichever branch ran, so the next item starts from zero.
        datacontroller.itemPhase = false;

        datacontroller.valueFailItem = datacontroller.valueItem = datacontroller.valueSuccesItem = datacontroller.moveShipItem = 0;
        datacontroller.nonPerteVie = false;
        datacontroller.nbPerteCristal = 1;
        datacontroller.repItemFalse = false;

        // Cleared last, so a click cannot roll the dice before the new state is fully set.
        datacontroller.enMouvement = false;
    }

    /// <summary>
    /// A zero move skips the animation and resumes card play at once; a nonzero move sets
    /// afterItemTirage, which holds back the win block and the dice block during the teleport.
    /// </summary>
    public void MoveShip(int depValue)
    {
        if(depValue != 0)
        {
            datacontroller.afterItemTirage = true;
            StartCoroutine(WaitShip(4f, depValue));
        }
        else
        {
            datacontroller.moveSpaceship = true;
            datacontroller.playDice = false;
            datacontroller.playCard = true;
            datacontroller.afterItemTirage = false;
        }
    }

    /// <summary>
    /// Started by name, so WaitEffectItem receives timewait as its only argument.
    /// </summary>
    public void WaitEffect(float timewait)
    {
        StartCoroutine("WaitEffectItem", timewait);
    }

    /// <summary>
    /// After the delay, a crystal count of 0 or less is clamped to 0 and sets the loss flag, the
    /// item phase ends and the HUD is refreshed.
    /// </summary>
    IEnumerator WaitEffectItem(float timewait)
    {
        yield return new WaitForSeconds(timewait);
        if (datacontroller.cristauxCount <= 0)
        {
            datacontroller.cristauxCount = 0;
            datacontroller.isEndLose = true;
        }
        datacontroller.isItemPhase = false;

        textHack.text = datacontroller.hackNb.ToString();
        textCristal.text = datacontroller.cristauxCount.ToString();
        textCredit.text = "CREDITS : " + datacontroller.score.ToString("00000");
    }

    /// <summary>
    /// Deals a quiz card and its timer without refreshing the HUD or changing any flags.
    /// </summary>
    public void PlayCardInst()
    {
        cardActive = Instantiate(card, startSpawnPointCard);
        StartCoroutine(AfficheButton());

        AfficheCompteurTemps();
    }

    /// <summary>
    /// Deals the boss's quiz card from the current square. Because the flags are all set within
    /// this one call, FixedUpdate only sees the final values: moving on, no card phase, dice in
    /// play.
    /// </summary>
    public void CardBoss()
    {
        datacontroller.moveSpaceship = false;

        datacontroller.shipPosition = currentPoint;

        datacontroller.playCard = true;
        AfficheCarte();

        AfficheCompteurTemps();

        if (datacontroller.hackNb > 0)
        {
            datacontroller.playHack = true;
        }
        datacontroller.isBossPhase = false;

        datacontroller.moveSpaceship = true;
        datacontroller.playCard = false;
        datacontroller.playDice = true;
    }

    /// <summary>
    /// Saves the upper-cased name with score, difficulty and medal, stops the music and effects,
    /// then picks the next scene.
    /// </summary>
    public void EnterName()
    {
        // An empty entry becomes the default name, which is in the first exact-match list, so it
        // also leads to the first bonus scene.
        if (highScoreInput.text == "")
        {
            highScoreInput.text = "SPACE RACE";
        }
        string enterName = highScoreInput.text.ToUpper();
        datacontroller.AddScore(enterName, datacontroller.score, datacontroller.difficulty, datacontroller.isMedal);

        GameObject.Find("PlaylistManager").GetComponent<AudioSource>().Stop();
        GameObject.Find("Soundmanager").GetComponent<AudioSource>().Stop();

        // Exact names are tested first, then substrings; a name that matches more than one list
        // goes to the first one that matches.
        if (enterName == "SPACE RACE" || enterName == "IDDQD" || enterName == "JUSTIN BAILEY")
        {
            codeBonus.SetActive(true);
            StartCoroutine(BeforeBonus("TitanEasterEgg"));
        }
        else if (enterName.Contains("WILLOW") || enterName.Contains("TITAN") || enterName.Contains("DEKADE"))
        {
            codeBonus.SetActive(true);
            StartCoroutine(BeforeBonus("WillowEasterEgg"));
        }
        else if (enterName.Contains("COMMODORE") || enterName.Contains("SEGA") || enterName.Contains("AMSTRAD"))
        {
            codeBonus.SetActive(true);
            StartCoroutine(BeforeBonus("DemoEasterEgg"));
        }
        else
        {
            // Loads the result scene chosen by the win or lose block.
            SceneManager.LoadScene(theSceneToLoad);
        }
    }

    /// <summary>
    /// Leaves the bonus text on screen for four seconds before loading the bonus scene.
    /// </summary>
    IEnumerator BeforeBonus(string scene)
    {
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Toggles the quiz card. Hiding it also stops the meteor and turns its object off and on;
    /// showing it closes the tutorial panel. The Animator stays off from the first call.
    /// </summary>
    public void HideCard()
    {
        if (cardActive.GetComponent<Animator>().enabled == true)
        {
            cardActive.GetComponent<Animator>().enabled = false;
        }

        if (cardActive.activeInHierarchy == true)
        {
            cardActive.SetActive(false);
            meteorParticle.Stop();
            meteorAlert.Stop();
            GameObject meteor = GameObject.Find("MeteorParticleViolet");
            meteor.SetActive(false);
            meteor.SetActive(true);
        }
        else
        {
            cardActive.SetActive(true);
            tutoPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Fades the Image alpha from its current value to aValue over aTime seconds, then starts
    /// FadeToContUp; the two start each other in turn for as long as the object exists.
    /// </summary>
    public IEnumerator FadeToContDw(GameObject continueobj, float aValue, float aTime)
    {
        float r = continueobj.GetComponent<Image>().color.r;
        float g = continueobj.GetComponent<Image>().color.g;
        float b = continueobj.GetComponent<Image>().color.b;
        float alpha = continueobj.GetComponent<Image>().color.a;

        for (float t = 0f; t < 1f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(r, g, b, Mathf.Lerp(alpha, aValue, t));
            continueobj.GetComponent<Image>().color = newColor;
            yield return null;
        }
        // Hands over to the second half of the loop: toward 1 over 3 s.
        StartCoroutine(FadeToContUp(continueobj, 1.0f, 3f));
    }

    /// <summary>
    /// t counts down from 1, so the first frame sets alpha to aValue and later frames move toward
    /// the alpha read at the start; it then starts a 0.2 s fade to 0.
    /// </summary>
    private IEnumerator FadeToContUp(GameObject continueobj, float aValue, float aTime)
    {
        float r = continueobj.GetComponent<Image>().color.r;
        float g = continueobj.GetComponent<Image>().color.g;
        float b = continueobj.GetComponent<Image>().color.b;
        float alpha = continueobj.GetComponent<Image>().color.a;

        for (float t = 1f; t > 0f; t -= Time.deltaTime / aTime)
        {
            Color newColor = new Color(r, g, b, Mathf.Lerp(alpha, aValue, t));
            continueobj.GetComponent<Image>().color = newColor;
            yield return null;
        }
        StartCoroutine(FadeToContDw(continueobj, 0.0f, 0.2f));
    }

    /// <summary>
    /// Same toggle as HideCard, for the item card found by AfficheItemButton.
    /// </summary>
    public void HideCardItem()
    {
        if (cardItemActive.GetComponent<Animator>().enabled == true)
        {
            cardItemActive.GetComponent<Animator>().enabled = false;
        }

        if (cardItemActive.activeInHierarchy == true)
        {
            cardItemActive.SetActive(false);
            meteorParticle.Stop();
            meteorAlert.Stop();
            GameObject meteor = GameObject.Find("MeteorParticleViolet");
            meteor.SetActive(false);
            meteor.SetActive(true);
        }
        else
        {
            cardItemActive.SetActive(true);
            tutoPanel.SetActive(false);
        }
    }
}
