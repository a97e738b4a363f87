// The host's part: the layout of SpaceMain, the board where the game is played, with the card, timer and dice prefabs it spawns.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    static void RegisterSpaceMain()
    {
        EngineHost.RegisterScene("SpaceMain", SpaceMain);
    }

    /// <summary>
    /// The board: camera and lights, the sound and music managers, the 42 squares, the ship's holder,
    /// the dice, the counters, the hint panel, the pause menu, the radio, the name entry, the bosses
    /// and the effects. Objects whose scripts look for others when they wake are built asleep, wired,
    /// and woken at the end, the ship's holder last, as Unity wakes a scene once all of it is there.
    /// </summary>
    static void SpaceMain()
    {
        // The camera sits at x 3, which is the middle of the board's columns 0 to 6. It pitches
        // down 60 degrees from z -6 to take in rows 0 to 5. The MainCamera tag is the one Unity's
        // Camera.main looks for.
        Camera camera = Obj<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(3f, 14f, -6f);
        camera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
        camera.gameObject.AddComponent<PerlinShake>();
        camera.gameObject.AddComponent<CameraRotate>();

        GameObject sun = Obj("Soleil");
        sun.transform.position = new Vector3(-20f, 30f, 40f);
        sun.AddComponent<Light>();
        sun.AddComponent<LensFlare>();
        sun.AddComponent<LensFlareController>();

        // The scripts that look for other objects when they wake.
        GameObject soundmanagerObject = Inactive("Soundmanager");
        // Both sources sit on the same sleeping object, so only the order of these two calls tells
        // them apart: the first is assigned to effects and the second to music.
        AudioSource efxSource = soundmanagerObject.AddComponent<AudioSource>();
        AudioSource musicSource = soundmanagerObject.AddComponent<AudioSource>();
        SoundManager soundmanager = soundmanagerObject.AddComponent<SoundManager>();
        // The tag is set while the holder still sleeps, so it is already in place when the holder
        // and the others wake at the end.
        GameObject playerObject = Inactive("Player");
        playerObject.tag = "Player";
        PathFollowers pathfollowers = playerObject.AddComponent<PathFollowers>();
        GameObject diceObject = Inactive("d6");
        ClickDice clickDice = diceObject.AddComponent<ClickDice>();
        diceObject.AddComponent<DiceShake>();
        GameObject throwerObject = Inactive("LanceurDe");
        PlayDice playDice = throwerObject.AddComponent<PlayDice>();
        GameObject plancheObject = Inactive("Planche");
        GameObject lanceMoiObject = Inactive("LanceMoi");
        GameObject canvas = Obj("Canvas");
        GameObject radioObject = Inactive("Radio", canvas.transform);
        radioObject.AddComponent<AudioSource>();
        RadioController radio = radioObject.AddComponent<RadioController>();

        // Sounds and music.
        soundmanager.efxSource = efxSource;
        soundmanager.musicSource = musicSource;
        soundmanager.shipSound = Clip("Ship");
        soundmanager.hackSound = Clip("Hack");
        soundmanager.rightAnswerSound = Clip("RightAnswer");
        soundmanager.wrongAnswerSound = Clip("WrongAnswer");
        soundmanager.diceSound = Clip("Dice");
        soundmanager.winSound = Clip("Win");
        soundmanager.loseSound = Clip("Lose");
        soundmanager.cristalSound = Clip("Cristal");
        soundmanager.bossSound = Clip("Boss");
        soundmanager.VictorySound = Clip("Victory");
        soundmanager.GainEffectSound = Clip("GainEffect");
        soundmanager.dontLooseCristal = Clip("DontLooseCristal");

        GameManager gamemanager = Obj<GameManager>("GameManager");
        gamemanager.efxSource = gamemanager.gameObject.AddComponent<AudioSource>();
        gamemanager.bossSound = Clip("BossAppear");
        gamemanager.itemSound = Clip("Item");
        gamemanager.shipAppear = Clip("ShipAppear");
        gamemanager.shipDesappear = Clip("ShipDesappear");

        // This AudioSource object is separate from the sleeping Soundmanager above, although the
        // two names differ only in the case of one letter. It carries the looping ambiance track.
        AudioSource mainMusic = Obj<AudioSource>("SoundManager");
        mainMusic.clip = Clip("Ambiance", 120f);
        mainMusic.loop = true;

        GameObject playlistObject = Obj("PlaylistManager");
        AudioSource playlistSource = playlistObject.AddComponent<AudioSource>();
        RandomPlaylist playlist = playlistObject.AddComponent<RandomPlaylist>();
        // The playlist receives three clips; each Clip call takes a name and a number.
        playlist.clips = new AudioClip[] { Clip("Space Cowboy", 150f), Clip("Neon Drive", 170f), Clip("Pixel Dust", 160f) };

        // A null parent leaves the meteor effect at the scene's top level. Its alert sound is kept
        // from playing when the scene wakes.
        GameObject meteor = BoardParticles("MeteorParticleViolet", null).gameObject;
        AudioSource meteorAlert = meteor.AddComponent<AudioSource>();
        meteorAlert.playOnAwake = false;
        meteorAlert.clip = Clip("MeteorAlert", 3f);

        // The board, its 42 squares in rows of seven, and the dice.
        Transform[] path = new Transform[42];
        Transform pathParent = Obj("Path").transform;
        for (int i = 0; i < path.Length; i++)
        {
            // Odd rows run backwards, which makes the path snake across the board. For example, i
            // = 6 is row 0, column 6, and i = 7 is row 1, column 6 - 0 = 6, so consecutive squares
            // stay side by side. Likewise i = 9 lands at row 1, column 6 - 2 = 4, position (4, 0,
            // 1).
            int row = i / 7;
            int column = row % 2 == 0 ? i % 7 : 6 - i % 7;
            path[i] = Obj("Point" + i, pathParent).transform;
            path[i].position = new Vector3(column, 0f, row);
        }
        // The ship's holder starts on square 0, at the origin.
        playerObject.transform.position = path[0].position;

        // The board's tag and components are added while it sleeps, so the die's scripts find them
        // complete when everything wakes.
        plancheObject.tag = "plateau";
        plancheObject.AddComponent<MeshRenderer>();
        plancheObject.AddComponent<BoxCollider>();
        plancheObject.AddComponent<PlateauDiceColl>();
        // The table sits one unit under the board's middle, at (3, -1, 3).
        Obj<MeshRenderer>("Table").transform.position = new Vector3(3f, -1f, 3f);

        // The clickable die rests at x 8, two columns to the right of the board's last column. The
        // spawn point of thrown dice is 4 units above it.
        diceObject.transform.position = new Vector3(8f, 0.5f, 2f);
        diceObject.AddComponent<MeshRenderer>();
        clickDice.playDice = playDice;
        GameObject spawnPoint = Obj("spawnPoint");
        spawnPoint.transform.position = new Vector3(8f, 4f, 2f);
        // The thrower gets the two prefab roots built below, plus the transform where the die's
        // number appears.
        playDice.monDice = BoardDicePrefab();
        playDice.diceNumber = BoardDiceNumberPrefab();
        playDice.spawnDiceNumber = spawnPoint.transform;
        BoxCollider respawn = Obj<BoxCollider>("Respawn");
        respawn.isTrigger = true;
        // This trigger lies 10 units below the table, so a die that falls off the board lands in
        // it. RespawnDice is handed the spawn point above the clickable die.
        respawn.transform.position = new Vector3(3f, -10f, 3f);
        respawn.gameObject.AddComponent<RespawnDice>().spawnDice = spawnPoint;
        lanceMoiObject.AddComponent<TextMeshPro>().text = "LANCE-MOI";
        lanceMoiObject.AddComponent<LanceMoiController>();

        GameObject smoke1 = Obj("Smoke1", playerObject.transform);
        smoke1.AddComponent<ParticleSystem>();
        GameObject smoke2 = Obj("Smoke2", playerObject.transform);
        smoke2.AddComponent<ParticleSystem>();

        GameObject spot = Obj("SpotShip");
        spot.transform.position = new Vector3(3f, 8f, -2f);
        spot.AddComponent<Light>();
        // The spotlight's target is the ship's holder, placed in the field named m_TargetOffset.
        spot.AddComponent<CameraTarget>().m_TargetOffset = playerObject.transform;

        // The counters.
        Text score = Obj<Text>("Score", canvas.transform);
        score.text = "CREDITS : 00000";
        GameObject cristal = Obj<Image>("Cristal", canvas.transform).gameObject;
        // The crystal count is a child of its icon and starts with the text 5. The hit effect is
        // also parented to the icon.
        TextMeshProUGUI numberCristaux = Label("NbCristalText", cristal.transform, "5");
        BoardParticles("Hit", cristal.transform);
        BoardParticles("LifeGainEffect", canvas.transform);
        BoardParticles("HackGainEffect", canvas.transform);
        BoardParticles("ScoreGainEffect", canvas.transform);

        // The hint panel: the hint card, its count, and the choice between a struck answer and the clue.
        GameObject hackPanel = Obj("HackPanel", canvas.transform);
        HackCardScript hack = hackPanel.AddComponent<HackCardScript>();
        // The hint buttons are bound to methods of the HackCardScript on this panel. Btn takes a
        // name, a parent and the method to call.
        Button hackCard1 = Btn("HackCard1", hackPanel.transform, hack.activeHack);
        hackCard1.gameObject.AddComponent<Image>();
        BoardParticles("Magic", hackCard1.transform);
        TextMeshProUGUI numberHacks = Label("NbHackText", hackPanel.transform, "3");
        GameObject panelChoice = Obj("PanelChoix", hackPanel.transform);
        Btn("Screenshot", panelChoice.transform, hack.screenshot);
        Btn("BadAnswer", panelChoice.transform, hack.badAnswer);
        Btn("FermerChoix", panelChoice.transform, hack.noplay);
        // The choice panel is hidden only after its three buttons are built under it, so it starts
        // out of sight while the script still holds a reference to it.
        panelChoice.SetActive(false);
        hack.panelChoice = panelChoice;
        hack.numberHackObject = numberHacks.gameObject;

        // The pause menu, its quit confirmation and the sound options.
        Button pause = Btn("Pause", canvas.transform, pathfollowers.MenuPause);
        pause.gameObject.AddComponent<Image>();
        GameObject panelMenu = Obj("MenuPause", canvas.transform);
        Btn("Exit", panelMenu.transform, pathfollowers.Exit);
        Btn("Recommencer", panelMenu.transform, pathfollowers.Recommencer);
        Btn("Menu", panelMenu.transform, pathfollowers.Menu);
        Btn("OptionsSon", panelMenu.transform, soundmanager.SoundOptions);
        GameObject confirmeZone = Obj("ConfirmeZone", canvas.transform);
        Btn("Oui", confirmeZone.transform, pathfollowers.Oui);
        Btn("Non", confirmeZone.transform, pathfollowers.Non);
        GameObject soundOptions = Obj("SoundOptions", canvas.transform);
        // Each lambda captures one of the two Soundmanager sources. The first slider moves the
        // music's volume and the second moves the effects' volume.
        BoardSlider("Slider Volume", soundOptions.transform, value => musicSource.volume = value);
        BoardSlider("Slider VolumeFX", soundOptions.transform, value => efxSource.volume = value);
        Btn("RetourSon", soundOptions.transform, soundmanager.BackSoundOptions);
        // The sound options start hidden. SoundManager receives both panels and the pause button,
        // so its SoundOptions and BackSoundOptions buttons have something to switch between.
        soundOptions.SetActive(false);
        soundmanager.MenuPausePanel = panelMenu;
        soundmanager.SoundOptionsPanel = soundOptions;
        soundmanager.PauseButton = pause.gameObject;

        // The tutorial, the buttons that hide and show the cards, and the deal picture.
        Button tuto = Btn("Tuto", canvas.transform, pathfollowers.AffTutoPanel);
        // The tutorial panel is a text label. Only its GameObject is kept, for PathFollowers.
        GameObject tutoPanel = Label("PanelTuto", canvas.transform, "Clique sur le plateau pour lancer le dé, puis réponds à la carte.").gameObject;
        Button hideCard = Btn("HideCard", canvas.transform, pathfollowers.HideCard);
        Button hideCardItem = Btn("HideCardItem", canvas.transform, pathfollowers.HideCardItem);
        GameObject dealImage = Obj<Image>("DealImage", canvas.transform).gameObject;

        // The music: the playlist's title, next song, pause and volume, and the radio with its power.
        playlist.afficheSong = Label("NowPlaying", canvas.transform, "");
        // The next song and pause buttons call the RandomPlaylist directly. Their objects are also
        // handed to PathFollowers further down.
        Button nextSong = Btn("NextSong", canvas.transform, playlist.NewClip);
        Button pauseMusic = Btn("PauseMusic", canvas.transform, playlist.PauseClip);
        playlist.VolumeMusique = BoardSlider("VolumeMusique", canvas.transform, value => playlistSource.volume = value);
        // The music slider is a single object shared by three holders: the playlist, SoundManager
        // and PathFollowers (as sliderVolumeMusique).
        soundmanager.VolumeMusique = playlist.VolumeMusique;
        Button radioOn = Btn("RadioOn", canvas.transform, radio.On);
        radio.title = Label("TitreMusique", radioObject.transform, "");
        radio.title.gameObject.AddComponent<RectTransform>();
        // The title starts at x 100, the same place as TitreDebut. TitreFin is at x -100, 200
        // units to the left.
        radio.title.transform.position = new Vector3(100f, 0f, 0f);
        radio.onOff = Obj<Image>("OnOff", radioObject.transform);
        Btn("RadioOff", radioObject.transform, radio.Off);
        Btn("NextMusic", radioObject.transform, radio.NextMusic);
        Btn("PrevMusic", radioObject.transform, radio.PrevMusic);
        Btn("VolumeUp", radioObject.transform, radio.VolumeUp);
        Btn("VolumeDown", radioObject.transform, radio.VolumeDown);
        radio.spawnPoint = Obj("TitreDebut", radioObject.transform);
        radio.spawnPoint.transform.position = new Vector3(100f, 0f, 0f);
        radio.endPoint = Obj("TitreFin", radioObject.transform);
        radio.endPoint.transform.position = new Vector3(-100f, 0f, 0f);
        // The radio gets the RadioOn button's object and the looping ambiance source.
        radio.radioOn = radioOn.gameObject;
        radio.mainMusic = mainMusic;

        // The end of the game: name entry, medal, new ship, bonus code and fireworks.
        GameObject panelInput = Obj("PanelInput", canvas.transform);
        panelInput.AddComponent<EnterName>();
        // The name entry field sits under PanelInput. PathFollowers gets both its object and the
        // field itself.
        TMP_InputField nameInput = Obj<TMP_InputField>("HighScoreInput", panelInput.transform);
        Btn("ValiderNom", panelInput.transform, pathfollowers.EnterName);
        GameObject textMedaille = Label("TextMedaille", canvas.transform, "MEDAILLE").gameObject;
        GameObject medaille = Label("Medaille", canvas.transform, "").gameObject;
        GameObject newVaisseau = Label("NewVaisseau", canvas.transform, "NOUVEAU VAISSEAU !").gameObject;
        TextMeshProUGUI scoreHOF = Label("ScoreHOF", canvas.transform, "");
        GameObject codeBonus = Label("CodeBonus", canvas.transform, "CODE BONUS !").gameObject;

        // The card spawn points, and the scene's parts that the cards and the ship use.
        Transform spawnCard = Obj("SpawnCard", canvas.transform).transform;
        Transform spawnItemCard = Obj("SpawnItemCard", canvas.transform).transform;
        Transform timerPoint = Obj("TimerPoint", canvas.transform).transform;
        // SpawnRep1 to SpawnRep4 are stored in no field here, so anything that uses them must
        // reach them by name.
        for (int i = 1; i <= 4; i++)
        {
            Obj("SpawnRep" + i, canvas.transform);
        }
        GameObject commodore = Obj("CommodorePET");
        VideoPlayer videoPlayer = commodore.AddComponent<VideoPlayer>();
        videoPlayer.playOnAwake = false;

        // The squares are handed over in path order, index 0 first.
        pathfollowers.path = path;
        pathfollowers.buttonPause = pause.gameObject;
        pathfollowers.buttonDice = diceObject;
        pathfollowers.buttonRadio = radioOn.gameObject;
        pathfollowers.buttonPauseRadio = pauseMusic.gameObject;
        // The card, item card, merchant card and timer fields receive prefab roots built by the
        // methods below, not objects already placed on the board.
        pathfollowers.card = BoardQuizCartePrefab();
        pathfollowers.startSpawnPointCard = spawnCard;
        pathfollowers.itemCard = BoardItemCardPrefab();
        pathfollowers.marchandCard = BoardMarchandCardPrefab();
        pathfollowers.startSpawnPointItemCard = spawnItemCard;
        pathfollowers.hackCard1 = hackCard1.gameObject;
        pathfollowers.numberHacks = numberHacks;
        pathfollowers.cristal = cristal;
        pathfollowers.numberCristaux = numberCristaux;
        GameObject[] bosses = new GameObject[5];
        GameObject[] bossFires = new GameObject[5];
        // Each boss stands one unit above square 7 + 8i, that is, squares 7, 15, 23, 31 and 39.
        // All of them lie inside the 42 squares. Each boss has its own fire effect as a child.
        for (int i = 0; i < 5; i++)
        {
            bosses[i] = Obj("Boss" + (i + 1));
            bosses[i].transform.position = path[7 + 8 * i].position + Vector3.up;
            bossFires[i] = Obj("BossFire" + (i + 1), bosses[i].transform);
            bossFires[i].AddComponent<ParticleSystem>();
        }
        pathfollowers.boss1 = bosses[0];
        pathfollowers.boss2 = bosses[1];
        pathfollowers.boss3 = bosses[2];
        pathfollowers.boss4 = bosses[3];
        pathfollowers.boss5 = bosses[4];
        pathfollowers.bossfire1 = bossFires[0];
        pathfollowers.bossfire2 = bossFires[1];
        pathfollowers.bossfire3 = bossFires[2];
        pathfollowers.bossfire4 = bossFires[3];
        pathfollowers.bossfire5 = bossFires[4];
        pathfollowers.panelMenu = panelMenu;
        pathfollowers.timerCarteObject = BoardTimerPrefab();
        pathfollowers.timerPoint = timerPoint;
        pathfollowers.hSIObject = nameInput.gameObject;
        pathfollowers.nameInputField = nameInput;
        pathfollowers.fireworks1 = BoardParticles("Fireworks1", null).gameObject;
        pathfollowers.fireworks2 = BoardParticles("Fireworks2", null).gameObject;
        pathfollowers.PauseButton = pause.gameObject;
        pathfollowers.TextMedailleObject = textMedaille;
        pathfollowers.MedailleObject = medaille;
        pathfollowers.NewVaisseauObject = newVaisseau;
        pathfollowers.scoreHOF = scoreHOF;
        pathfollowers.confirmeZone = confirmeZone;
        pathfollowers.TutoButton = tuto.gameObject;
        pathfollowers.tutoButton = tuto;
        pathfollowers.tutoPanel = tutoPanel;
        pathfollowers.cardItem = Obj("CardItem", canvas.transform);
        // The eight item objects are created at the scene's top level and handed over one per
        // field.
        GameObject[] items = new GameObject[8];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Obj("Item" + (i + 1));
        }
        pathfollowers.item1 = items[0];
        pathfollowers.item2 = items[1];
        pathfollowers.item3 = items[2];
        pathfollowers.item4 = items[3];
        pathfollowers.item5 = items[4];
        pathfollowers.item6 = items[5];
        pathfollowers.item7 = items[6];
        pathfollowers.item8 = items[7];
        pathfollowers.videoPlayer = videoPlayer;
        // The Commodore object carries the video player and a second AudioSource, which is handed
        // to PathFollowers as the video's audio.
        pathfollowers.videoPlayerAudio = commodore.AddComponent<AudioSource>();
        pathfollowers.CommodorePET = commodore;
        // The two move effects stay at the scene's top level. The three loss effects sit under the
        // canvas.
        pathfollowers.effectMoveAv = Obj<ParticleSystem>("EffectMoveAv").gameObject;
        pathfollowers.effectMoveRe = Obj<ParticleSystem>("EffectMoveRe").gameObject;
        pathfollowers.hackPerteEffect = Obj<ParticleSystem>("HackPerteEffect", canvas.transform).gameObject;
        pathfollowers.lifePerteEffect = Obj<ParticleSystem>("LifePerteEffect", canvas.transform).gameObject;
        pathfollowers.scorePerteEffect = Obj<ParticleSystem>("ScorePerteEffect", canvas.transform).gameObject;
        pathfollowers.activeCard = hideCard.gameObject;
        pathfollowers.activeCardItem = hideCardItem.gameObject;
        pathfollowers.codeBonus = codeBonus;
        pathfollowers.butNextSong = nextSong;
        pathfollowers.rndPlay = playlist;
        pathfollowers.sliderVolumeMusique = playlist.VolumeMusique;
        pathfollowers.dealImage = dealImage;

        // Woken in the order their lookups need; the ship's holder last, once all it finds is there.
        soundmanagerObject.SetActive(true);
        diceObject.SetActive(true);
        throwerObject.SetActive(true);
        plancheObject.SetActive(true);
        lanceMoiObject.SetActive(true);
        radioObject.SetActive(true);
        // The ship's holder wakes last, once every object and field it uses has been set.
        playerObject.SetActive(true);
        // Nothing built in this method carries the Vaisseau_Player tag, so this lookup has to come
        // after every object above has woken.
        radio.shipSound = GameObject.FindGameObjectWithTag("Vaisseau_Player").GetComponent<AudioSource>();
    }

    /// <summary>
    /// The quiz card: the question, four answers (each a button whose fourth child is the strike
    /// overlay), the feedback, the clue picture and Continue, under a first child that the pause
    /// hides; its buttons call the card's own script, so each copy answers for itself.
    /// </summary>
    static GameObject BoardQuizCartePrefab()
    {
        // The points text is a separate prefab root, handed to the card as PointsWin.
        GameObject pointsWin = PrefabRoot("PointsWin");
        GameObject pointsText = Obj("Points", pointsWin.transform);
        pointsText.AddComponent<TextMeshPro>();

        GameObject root = PrefabRoot("QuizCarte");
        // Carte is created before any other child of the root, which makes it the root's first
        // child.
        GameObject face = Obj("Carte", root.transform);
        GameObject[] answers = new GameObject[4];
        GameObject[] good = new GameObject[4];
        GameObject[] bad = new GameObject[4];
        GameObject question = Obj("Question", face.transform);
        for (int i = 0; i < 4; i++)
        {
            // The children are added in the order RepGood, RepBad, Cadre, Barre. Barre is
            // therefore the fourth child, at index 3.
            answers[i] = Obj("Reponse" + (i + 1), face.transform);
            good[i] = Obj("RepGood" + (i + 1), answers[i].transform);
            bad[i] = Obj("RepBad" + (i + 1), answers[i].transform);
            Obj("Cadre" + (i + 1), answers[i].transform);
            Obj("Barre" + (i + 1), answers[i].transform);
        }
        GameObject feedback = Obj("Feedback", face.transform);
        GameObject continueObject = Obj("Continue", face.transform);
        GameObject indice = Obj("Indice", face.transform);

        root.AddComponent<Animator>();
        // The card's components are added after its whole hierarchy is built.
        QuizCardScript card = root.AddComponent<QuizCardScript>();
        card.PointsWin = pointsWin;
        question.AddComponent<Text>();
        for (int i = 0; i < 4; i++)
        {
            answers[i].AddComponent<TextMeshProUGUI>();
            // All four answer buttons call the same Reponse method on this card's script.
            answers[i].AddComponent<Button>().onClick.AddListener(card.Reponse);
            foreach (Transform part in answers[i].transform)
            {
                // Only the Cadre frame is opaque white. RepGood, RepBad and Barre start fully
                // transparent, with alpha 0.
                part.gameObject.AddComponent<Image>().color = new Color(1f, 1f, 1f, part.name.StartsWith("Cadre") ? 1f : 0f);
            }
        }
        card.repGood1 = good[0];
        card.repGood2 = good[1];
        card.repGood3 = good[2];
        card.repGood4 = good[3];
        card.repBad1 = bad[0];
        card.repBad2 = bad[1];
        card.repBad3 = bad[2];
        card.repBad4 = bad[3];
        feedback.AddComponent<Text>();
        continueObject.AddComponent<Image>();
        continueObject.AddComponent<Button>().onClick.AddListener(card.Continue);
        // The clue image is disabled from the start, so the clue stays hidden until something
        // enables it.
        indice.AddComponent<Image>().enabled = false;
        return root;
    }

    /// <summary>
    /// The answer's countdown, a ticking text that the board spawns under its timer point.
    /// </summary>
    static GameObject BoardTimerPrefab()
    {
        GameObject root = PrefabRoot("Timer");
        root.AddComponent<TextMeshProUGUI>();
        // The timer's AudioSource is given the Tick clip.
        root.AddComponent<AudioSource>().clip = Clip("Tick", 0.2f);
        root.AddComponent<TimerCarte>();
        return root;
    }

    /// <summary>
    /// The item card: name, description, picture and Continue under its first child.
    /// </summary>
    static GameObject BoardItemCardPrefab()
    {
        GameObject root = PrefabRoot("ItemCard");
        GameObject face = Obj("CarteItem", root.transform);
        // Continue is created before BoardItemFace adds the name, description and picture, so it
        // comes first among the face's children.
        GameObject continueObject = Obj("Continue", face.transform);
        ItemCardScript item = BoardItemFace(root, face);
        continueObject.AddComponent<Image>();
        continueObject.AddComponent<Button>().onClick.AddListener(item.Continue);
        item.continueObj = continueObject;
        return root;
    }

    /// <summary>
    /// The merchant card, named ItemCard too: the offer, Accept with its "OkText" label, and the
    /// refusal, under its first child that an accepted deal hides.
    /// </summary>
    static GameObject BoardMarchandCardPrefab()
    {
        // This root has the same name as the item card's root, so a lookup by name cannot tell the
        // two cards apart.
        GameObject root = PrefabRoot("ItemCard");
        GameObject face = Obj("CarteMarchand", root.transform);
        GameObject accept = Obj("Accept", face.transform);
        GameObject okText = Obj("OkText", accept.transform);
        GameObject refus = Obj("Refus", face.transform);
        ItemCardScript item = BoardItemFace(root, face);
        accept.AddComponent<Image>();
        // Accept and Refus call the ItemCardScript that BoardItemFace puts on this root.
        accept.AddComponent<Button>().onClick.AddListener(item.Accept);
        okText.AddComponent<TextMeshProUGUI>().text = "OK";
        refus.AddComponent<Button>().onClick.AddListener(item.Refus);
        return root;
    }

    /// <summary>
    /// What both item cards share: their animator, script, name, description and picture.
    /// </summary>
    static ItemCardScript BoardItemFace(GameObject root, GameObject face)
    {
        GameObject nameObject = Obj("NomItem", face.transform);
        GameObject descriptionObject = Obj("DescriptionItem", face.transform);
        GameObject imageObject = Obj("ImageItem", face.transform);
        // The Animator and ItemCardScript go on the root, while the three displays go on children
        // of the face.
        root.AddComponent<Animator>();
        ItemCardScript item = root.AddComponent<ItemCardScript>();
        item.nameItem = nameObject.AddComponent<TextMeshProUGUI>();
        item.descriptionItem = descriptionObject.AddComponent<TextMeshProUGUI>();
        item.imageItem = imageObject.AddComponent<Image>();
        return item;
    }

    /// <summary>
    /// The thrown die "Dé": a body that slows to rest, and six faces named "1" to "6" whose trigger
    /// tells the number when it touches the board, each keeping its label upright.
    /// </summary>
    static GameObject BoardDicePrefab()
    {
        GameObject root = PrefabRoot("Dé");
        // Face i + 1 sits at sides[i], so 1 is down, 2 back, 3 left, 4 right, 5 forward and 6 up.
        // Each opposite pair adds up to seven: 1 and 6, 2 and 5, 3 and 4.
        Vector3[] sides = { Vector3.down, Vector3.back, Vector3.left, Vector3.right, Vector3.forward, Vector3.up };
        GameObject[] faces = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            faces[i] = Obj((i + 1).ToString(), root.transform);
            // Scaling the side by 0.5 places each face half a unit from the die's centre.
            faces[i].transform.localPosition = sides[i] * 0.5f;
        }
        Rigidbody body = root.AddComponent<Rigidbody>();
        // Linear and angular drag of 5 make the thrown die slow down and come to rest.
        body.drag = 5f;
        body.angularDrag = 5f;
        root.AddComponent<BoxCollider>();
        for (int i = 0; i < 6; i++)
        {
            // Each face is a trigger, so it reports contact without pushing the die.
            faces[i].AddComponent<BoxCollider>().isTrigger = true;
            faces[i].AddComponent<DiceFaceScript>();
            // The face number is i + 1, which matches the object's name, from 1 to 6.
            faces[i].AddComponent<DiceScript>().face = i + 1;
            faces[i].AddComponent<DiceNumber>();
        }
        return root;
    }

    /// <summary>
    /// The number shown over the die once it rests, with its sound.
    /// </summary>
    static GameObject BoardDiceNumberPrefab()
    {
        GameObject root = PrefabRoot("NumeroDe");
        GameObject value = Obj("ValeurDe", root.transform);
        // The number's label and its sound sit on the ValeurDe child, not on the root.
        value.AddComponent<TextMeshPro>();
        value.AddComponent<AudioSource>().clip = Clip("DiceNumber");
        return root;
    }

    /// <summary>
    /// A particle system that waits for its Play.
    /// </summary>
    static ParticleSystem BoardParticles(string name, Transform parent)
    {
        ParticleSystem particles = Obj<ParticleSystem>(name, parent);
        // With play on awake off, the effect does not fire when the scene wakes and waits for an
        // explicit Play.
        particles.playOnAwake = false;
        return particles;
    }

    /// <summary>
    /// A slider from 0 to 1 at full, calling onChange with each new value.
    /// </summary>
    static Slider BoardSlider(string name, Transform parent, UnityAction<float> onChange)
    {
        Slider slider = Obj<Slider>(name, parent);
        slider.minValue = 0f;
        slider.maxValue = 1f;
        // The value is set to 1 before the listener is added, so this first value never reaches
        // onChange. The bound source keeps its own volume until the slider is moved.
        slider.value = 1f;
        slider.onValueChanged.AddListener(onChange);
        return slider;
    }
}
