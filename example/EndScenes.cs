// The host's part: the layouts of the end scenes, from the win and lose screens to Greetings, and of the three bonus scenes.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    /// <summary>
    /// Each of the fifteen ShipNames entries gets four assets, a win picture, a win clip, a lose
    /// picture and a lose clip, so sixty are registered before the eight scene builders. Each asset
    /// is named with the same key it is registered under, for example "ImgWin/Tardis_Player".
    /// </summary>
    static void RegisterEndScenes()
    {
        foreach (string ship in ShipNames)
        {
            EngineHost.RegisterAsset("ImgWin/" + ship + "_Player", Blank("ImgWin/" + ship + "_Player"));
            EngineHost.RegisterAsset("ClipWin/" + ship + "_Player", Clip("ClipWin/" + ship + "_Player"));
            EngineHost.RegisterAsset("ImgLoose/" + ship + "_Player", Blank("ImgLoose/" + ship + "_Player"));
            EngineHost.RegisterAsset("ClipLoose/" + ship + "_Player", Clip("ClipLoose/" + ship + "_Player"));
        }
        EngineHost.RegisterScene("Ecran_Win", EcranWin);
        EngineHost.RegisterScene("WinScene2", WinScene2);
        EngineHost.RegisterScene("Ecran_Loose", EcranLoose);
        EngineHost.RegisterScene("LooseScene2", LooseScene2);
        EngineHost.RegisterScene("Greetings", Greetings);
        EngineHost.RegisterScene("TitanEasterEgg", TitanEasterEgg);
        EngineHost.RegisterScene("WillowEasterEgg", WillowEasterEgg);
        EngineHost.RegisterScene("DemoEasterEgg", DemoEasterEgg);
    }

    /// <summary>
    /// Sets a private field marked [SerializeField], as the scene's saved values do.
    /// </summary>
    static void Serialized(object component, string field, object value)
    {
        // GetField with Instance, NonPublic and Public finds a field declared on the component's
        // runtime type whatever its access. If no field has that name, GetField returns null and
        // SetValue throws NullReferenceException. A value of the wrong type makes SetValue throw
        // ArgumentException.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
    }

    /// <summary>
    /// The objects that the two first end screens share: the ship's picture "Fade", the prompt shown
    /// after three seconds, and the SceneFader with its full-screen image, clear at first.
    /// </summary>
    static (GameObject panelNormal, GameObject touchScreen) EcranObjects()
    {
        // Obj creates a new root object on each call, so each end screen builds its own Canvas
        // rather than finding one.
        Transform canvas = Obj("Canvas").transform;
        GameObject panelNormal = Obj("PanelNormal", canvas);
        Obj<Image>("Fade", panelNormal.transform);
        // The prompt's GameObject is returned, not the text component, so a controller can show or
        // hide the whole object.
        GameObject touchScreen = Label("TouchScreen", panelNormal.transform, "APPUYEZ SUR UNE TOUCHE").gameObject;
        // The returned SceneFader is not kept here; its overlay stays a separate root object with
        // a black colour at zero alpha.
        Fader();
        return (panelNormal, touchScreen);
    }

    static void EcranWin()
    {
        (GameObject panelNormal, GameObject touchScreen) = EcranObjects();
        // The object is created inactive so the controller's fields are assigned before its Awake
        // and OnEnable run. The SetActive(true) at the end starts them with panelNormal and
        // touchScreen already set; activating earlier would let Awake see null fields.
        GameObject ecran = Inactive("EcranWin");
        // The AudioSource is added while the object is still inactive, so it is present by the
        // time the controller wakes.
        ecran.AddComponent<AudioSource>();
        EcranWinController controller = ecran.AddComponent<EcranWinController>();
        controller.panelNormal = panelNormal;
        controller.touchScreen = touchScreen;
        ecran.SetActive(true);
    }

    /// <summary>
    /// The same steps as EcranWin, with EcranLooseController in place of EcranWinController.
    /// </summary>
    static void EcranLoose()
    {
        (GameObject panelNormal, GameObject touchScreen) = EcranObjects();
        GameObject ecran = Inactive("EcranLoose");
        ecran.AddComponent<AudioSource>();
        EcranLooseController controller = ecran.AddComponent<EcranLooseController>();
        controller.panelNormal = panelNormal;
        controller.touchScreen = touchScreen;
        ecran.SetActive(true);
    }

    /// <summary>
    /// The texts of the two last end screens: "Score", "HSCORE" and the prompt, which is returned.
    /// </summary>
    static GameObject ScoreObjects()
    {
        Transform canvas = Obj("Canvas").transform;
        Label("Score", canvas);
        Label("HSCORE", canvas);
        // "Score" and "HSCORE" start with Label's default empty text; only the prompt gets a
        // visible string here.
        return Label("TouchScreen", canvas, "APPUYEZ SUR UNE TOUCHE").gameObject;
    }

    static void WinScene2()
    {
        GameObject touchScreen = ScoreObjects();
        Transform ships = Obj("SpaceShips").transform;
        // The array follows ShipNames order, so spaceShips[i] is the object named ShipNames[i].
        // With fifteen names, index 2 is "Viper".
        GameObject[] spaceShips = new GameObject[ShipNames.Length];
        for (int i = 0; i < ShipNames.Length; i++)
        {
            // Each ship object stays inactive, because the later win.SetActive(true) only affects
            // the WinController object and not these children of SpaceShips.
            spaceShips[i] = Inactive(ShipNames[i], ships);
        }
        GameObject win = Inactive("WinController");
        WinController controller = win.AddComponent<WinController>();
        controller.touchScreen = touchScreen;
        controller.spaceShips = spaceShips;
        win.SetActive(true);
    }

    static void LooseScene2()
    {
        GameObject touchScreen = ScoreObjects();
        // SpawnShipLoose is a plain active object with no components, so the controller receives
        // only its transform to work from.
        GameObject spawn = Obj("SpawnShipLoose");
        GameObject loose = Inactive("LooseController");
        LooseController controller = loose.AddComponent<LooseController>();
        controller.touchScreen = touchScreen;
        controller.spawnShipLoose = spawn;
        loose.SetActive(true);
    }

    /// <summary>
    /// The credits rising over the ships that fly by, with the Recommencer, Menu and Exit buttons.
    /// </summary>
    static void Greetings()
    {
        // These objects are active when their components are added, so each component's Awake runs
        // inside AddComponent. ScrollGreetz, for example, runs Awake before GreetsPoint and its
        // other fields are assigned by the lines below.
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<AudioSource>();
        canvas.AddComponent<GreetzSoundManager>();
        GameObject point = Obj("GreetsPoint", canvas.transform);
        // GreetsPoint sits 600 units below the origin. The credit text is then put at the same
        // position, so it starts from that point.
        point.transform.position = new Vector3(0, -600, 0);
        GameObject greetings = Obj("Greetings", canvas.transform);
        RectTransform rect = greetings.AddComponent<RectTransform>();
        // The text box is 800 wide and 1200 tall, which is room for the two lines split by the
        // <br> tag.
        rect.sizeDelta = new Vector2(800, 1200);
        greetings.transform.position = point.transform.position;
        greetings.AddComponent<TextMeshProUGUI>().text = "SPACE RACE LE QUIZ RETROGAMING<br>MERCI D'AVOIR JOUE";
        ScrollGreetz scroll = greetings.AddComponent<ScrollGreetz>();
        scroll.GreetsPoint = point;
        scroll.progressBar = Obj<Image>("ProgressBar", canvas.transform);
        scroll.progressText = Obj<Text>("ProgressText", canvas.transform);
        // Each button's listener is bound to this ScrollGreetz instance, so the three buttons act
        // through the same scroll component.
        Btn("Recommencer", canvas.transform, scroll.Recommencer);
        Btn("Menu", canvas.transform, scroll.Menu);
        Btn("Exit", canvas.transform, scroll.Exit);

        GameObject flights = Obj("SpaceFlights");
        flights.AddComponent<AudioSource>();
        SpaceFlights spaceFlights = flights.AddComponent<SpaceFlights>();
        spaceFlights.spawnPoint = Obj("SpawnPoint");
        spaceFlights.spawnPoint.transform.position = new Vector3(-30, 0, 20);
        spaceFlights.endPoint = Obj("EndPoint");
        spaceFlights.endPoint.transform.position = new Vector3(30, 0, 20);
        spaceFlights.spaceShips = new GameObject[ShipNames.Length];
        for (int i = 0; i < ShipNames.Length; i++)
        {
            // These are prefab roots, which stay outside the scene, so SpaceFlights receives
            // assets it must instantiate rather than live ships.
            spaceFlights.spaceShips[i] = PrefabRoot(ShipNames[i]);
        }
        // The destroyer starts inactive at (-40, 5, 40) and its end point is (40, 5, 40). The
        // battleship mirrors it at y = -5, so each path is 80 units straight along x.
        spaceFlights.destroyerShip = Inactive("Destroyer");
        spaceFlights.destroyerShip.transform.position = new Vector3(-40, 5, 40);
        spaceFlights.TrumanBattleship = Inactive("TrumanBattleship");
        spaceFlights.TrumanBattleship.transform.position = new Vector3(-40, -5, 40);
        spaceFlights.endspawnpointDestroyer = Obj("EndSpawnPointDestroyer").transform;
        spaceFlights.endspawnpointDestroyer.position = new Vector3(40, 5, 40);
        spaceFlights.endspawnpointBattleship = Obj("EndSpawnPointBattleship").transform;
        spaceFlights.endspawnpointBattleship.position = new Vector3(40, -5, 40);
        // cubeDestroyer is an empty object left at the origin.
        spaceFlights.cubeDestroyer = Obj("cubeDestroyer");
    }

    /// <summary>
    /// An explosion prefab: it plays its sound and goes after a short while.
    /// </summary>
    static GameObject ExplosionPrefab(string name)
    {
        // Each call builds a separate prefab, so the two calls in TitanEasterEgg give two
        // independent explosion assets.
        GameObject explosion = PrefabRoot(name);
        explosion.AddComponent<SpriteRenderer>().sprite = Blank(name);
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<ExplosionAlien>();
        return explosion;
    }

    /// <summary>
    /// The alien prefab of a row: two sprites to step between, a collider, the point it shoots from
    /// and the alien shot it fires.
    /// </summary>
    static GameObject AlienPrefab(int row, GameObject bulletEnemy)
    {
        // The row passed in is 1 to 5, so this builds prefabs "Alien1" to "Alien5" with sprites
        // "alien1a"/"alien1b" and so on.
        GameObject alien = PrefabRoot("Alien" + row);
        alien.tag = "AlienShoot";
        GameObject sourceShoot = Obj("sourceShoot");
        // The shoot point is created as a root and then parented with worldPositionStays false.
        // Its localPosition then puts it half a unit below the alien's own origin.
        sourceShoot.transform.SetParent(alien.transform, false);
        sourceShoot.transform.localPosition = new Vector3(0, -0.5f, 0);
        alien.AddComponent<SpriteRenderer>().sprite = Blank("alien" + row + "a");
        alien.AddComponent<BoxCollider2D>();
        // Every row shares the one BulletEnemy prefab passed in, so a change to that prefab
        // affects all five rows.
        alien.AddComponent<AlienController>().bulletEnemyPrefab = bulletEnemy;
        alien.AddComponent<AnimationAlien>().sprite2 = Blank("alien" + row + "b");
        return alien;
    }

    /// <summary>
    /// The shooter: the wave of five rows, the player's ship, the bumpers, the big ship and the
    /// intro, end panels and buttons.
    /// </summary>
    static void TitanEasterEgg()
    {
        Transform canvas = Obj("Canvas").transform;
        GameObject intro = Label("Intro", canvas, "DETRUISEZ LES ALIENS").gameObject;
        Label("Score", canvas, "00000");
        GameObject endLoose = Label("EndLoose", canvas, "GAME OVER").gameObject;
        GameObject endWin = Label("EndWin", canvas, "BRAVO").gameObject;

        // Two separate explosion prefabs are built: explosion goes to the player's bullet, and
        // shipExplosion to the enemy bullet.
        GameObject explosion = ExplosionPrefab("Explosion");
        GameObject shipExplosion = ExplosionPrefab("ShipExplosion");

        GameObject bulletEnemy = PrefabRoot("BulletEnemy");
        bulletEnemy.AddComponent<SpriteRenderer>().sprite = Blank("bulletEnemy");
        bulletEnemy.AddComponent<BoxCollider2D>().isTrigger = true;
        Rigidbody2D enemyBody = bulletEnemy.AddComponent<Rigidbody2D>();
        // Gravity scale 0 keeps the set velocity, 4 units per second straight down, from being
        // bent by gravity.
        enemyBody.gravityScale = 0;
        enemyBody.velocity = Vector2.down * 4;
        bulletEnemy.AddComponent<BulletEnemyController>().shipExplosionPrefab = shipExplosion;

        GameObject bullet = PrefabRoot("Bullet");
        bullet.AddComponent<SpriteRenderer>().sprite = Blank("bullet");
        // The player's bullet gets no velocity here, unlike the enemy bullet.
        bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        bullet.AddComponent<BoxCollider2D>();
        bullet.AddComponent<AudioSource>();
        bullet.AddComponent<BulletController>().explosionPrefab = explosion;

        GameObject bigShip = PrefabRoot("BigShip");
        bigShip.tag = "BigShip";
        bigShip.AddComponent<SpriteRenderer>().sprite = Blank("bigShip");
        bigShip.AddComponent<BoxCollider2D>();
        bigShip.AddComponent<AudioSource>();
        bigShip.AddComponent<BigShipAnimation>();

        // Wave, Player and StartPointBigShip are created inactive and never activated in this
        // method. The GameManagerEasterEgg receives references to them instead.
        GameObject wave = Inactive("Wave");
        wave.transform.position = new Vector3(-5, 4, 0);
        AudioSource waveAudio = wave.AddComponent<AudioSource>();
        Wave waveAliens = wave.AddComponent<Wave>();
        // Slot row holds the prefab of row + 1, so AlienType[0] is Alien1 and AlienType[4] is
        // Alien5.
        waveAliens.AlienType = new GameObject[5];
        for (int row = 0; row < 5; row++)
        {
            waveAliens.AlienType[row] = AlienPrefab(row + 1, bulletEnemy);
        }
        // Each wave clip lasts 0.1 s; at Clip's 44100 Hz that is 4410 samples.
        waveAliens.clipAudio = new AudioClip[] { Clip("wave1", 0.1f), Clip("wave2", 0.1f), Clip("wave3", 0.1f), Clip("wave4", 0.1f) };

        GameObject player = Inactive("Player");
        player.tag = "ShootPlayer";
        player.transform.position = new Vector3(0, -4, 0);
        player.AddComponent<SpriteRenderer>().sprite = Blank("player");
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<PlayerController>().bulletPrefab = bullet;

        // The two bumpers are trigger colliders placed at x = -9 and x = 9, one on each side of
        // the origin.
        foreach ((string name, float x) in new[] { ("BumperLeft", -9f), ("BumperRight", 9f) })
        {
            GameObject bumper = Obj(name);
            bumper.transform.position = new Vector3(x, 0, 0);
            bumper.AddComponent<BoxCollider2D>().isTrigger = true;
            bumper.AddComponent<Bumpers>();
        }

        // The big ship's path goes right to left, from x = 14 to x = -14 at y = 5.5, which is 28
        // units.
        GameObject endBigShip = Obj("EndBigShip");
        endBigShip.transform.position = new Vector3(-14, 5.5f, 0);
        GameObject startPointBigShip = Inactive("StartPointBigShip");
        startPointBigShip.transform.position = new Vector3(14, 5.5f, 0);
        BigShipController bigShipController = startPointBigShip.AddComponent<BigShipController>();
        bigShipController.bigShip = bigShip;
        bigShipController.endPoint = endBigShip;

        // The manager object stays inactive while all its components, references and button
        // listeners are attached. Its Awake and OnEnable therefore see every field set once
        // SetActive(true) runs.
        GameObject gameManager = Inactive("GameManager");
        GameManagerEasterEgg manager = gameManager.AddComponent<GameManagerEasterEgg>();
        gameManager.AddComponent<GlobalVariables>();
        gameManager.AddComponent<InitialiseVars>();
        manager.intro = intro;
        manager.wave = wave;
        manager.player = player;
        manager.endLoose = endLoose;
        manager.endWin = endWin;
        manager.startPointBigShip = startPointBigShip;
        manager.waveAudio = waveAudio;
        // managerAudio is a second AudioSource, on the manager's own object; waveAudio is the one
        // on the Wave object.
        manager.managerAudio = gameManager.AddComponent<AudioSource>();
        manager.buttonPlay = Btn("Jouer", canvas, manager.Jouer).gameObject;
        manager.buttonContinue = Btn("Continue", canvas, manager.End).gameObject;
        gameManager.SetActive(true);

        // Manager sits on its own active object, and Obj<T> returns the component, but the
        // reference is not kept.
        Obj<Manager>("Manager");
    }

    /// <summary>
    /// The video bonus: the video plays once, then the scene held in sceneToLoad opens.
    /// </summary>
    static void WillowEasterEgg()
    {
        VideoPlayer video = Obj<VideoPlayer>("VideoPlayer");
        // The clip object carries only a name, "Willow", and a length of 8; no media is loaded.
        video.clip = new VideoClip { name = "Willow", length = 8 };
        // VideoManagerEasterEgg is added to an active object, so its Awake runs before videoPlayer
        // is assigned.
        Obj<VideoManagerEasterEgg>("VideoManager").videoPlayer = video;
    }

    /// <summary>
    /// A letter prefab of the demo, moved by its script T.
    /// </summary>
    static GameObject LetterPrefab<T>(string name) where T : Component
    {
        GameObject letter = PrefabRoot(name);
        letter.AddComponent<SpriteRenderer>().sprite = Blank(name);
        letter.AddComponent<T>();
        return letter;
    }

    /// <summary>
    /// The demo: letters scrolled and typed, the cube and the light, the ball between two walls
    /// tagged Bounce, the paddle under the mouse and a logo going up and down.
    /// </summary>
    static void DemoEasterEgg()
    {
        // The camera stands at z = -10, on the other side of the cube and light at z = -8 from the
        // origin.
        Camera camera = Obj<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);

        Sprite[] characters = new Sprite[26];
        // Index i holds the sprite named by the letter 'a' + i, so characters[0] is "a" and
        // characters[25] is "z".
        for (int i = 0; i < 26; i++)
        {
            characters[i] = Blank(((char)('a' + i)).ToString());
        }

        GameObject cube = Obj("Cube");
        cube.transform.position = new Vector3(0, 0, -8);
        Light pointLight = Obj<Light>("PointLight");
        pointLight.transform.position = new Vector3(0, 0, -8);

        GameObject ball = Obj("Ball");
        // This demo uses 3D physics (Rigidbody, SphereCollider, BoxCollider), unlike the
        // Rigidbody2D objects of the shooter. Gravity is turned off on the ball's body.
        Rigidbody body = ball.AddComponent<Rigidbody>();
        body.useGravity = false;
        ball.AddComponent<SphereCollider>();
        ball.AddComponent<DetectDirection>();
        // The two walls stand at x = -8 and x = 8, and each is tagged "Bounce".
        foreach ((string name, float x) in new[] { ("WallLeft", -8f), ("WallRight", 8f) })
        {
            GameObject wall = Obj(name);
            wall.tag = "Bounce";
            wall.transform.position = new Vector3(x, 0, 0);
            wall.AddComponent<BoxCollider>();
        }

        GameObject raquette = Obj("Raquette");
        raquette.transform.position = new Vector3(0, -4, 0);
        raquette.AddComponent<RaquetteController>();
        GameObject logo = Obj("Logo");
        logo.AddComponent<SpriteRenderer>().sprite = Blank("logo");
        logo.AddComponent<UpDown>();

        // The manager stays inactive until its private fields, set by reflection through
        // Serialized, and its public ones are all assigned. The final SetActive(true) then starts
        // it.
        GameObject demo = Inactive("SceneDemoManager");
        demo.AddComponent<AudioSource>();
        SceneDemoManager manager = demo.AddComponent<SceneDemoManager>();
        // Each letter prefab carries a different script, SineWave, SineWaveUpSide or Typewriter,
        // and goes into its own private field.
        Serialized(manager, "letter", LetterPrefab<SineWave>("Letter"));
        Serialized(manager, "letter2", LetterPrefab<SineWaveUpSide>("LetterUpSide"));
        Serialized(manager, "letter3", LetterPrefab<Typewriter>("LetterTyped"));
        Serialized(manager, "characters", characters);
        manager.cube = cube;
        manager.bouncingBall = ball;
        // rbBounce is the same Rigidbody added to the ball above, not a second body.
        manager.rbBounce = body;
        manager.pointLight = pointLight;
        demo.SetActive(true);
    }
}
