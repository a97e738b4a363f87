// The host's part: the layouts of the front-end scenes, from Startup to the ship choice, and the ship prefabs.
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    /// <summary>
    /// The fifteen ships of the choice, the menu's fly-bys and the game: the first three are open at the start.
    /// </summary>
    public static readonly string[] ShipNames =
    {
        "StringRay", "Tardis", "Viper", "Arwing", "Swordfish", "Nostromo", "Excalibur", "Firefly",
        "Starfury", "Valkyrie", "Hyperion", "Orion", "Phoenix", "Raptor", "Zephyr"
    };

    /// <summary>
    /// The prefabs registered under Ships/&lt;name&gt;_Player, in the order of ShipNames.
    /// </summary>
    static GameObject[] shipPrefabs;

    static void RegisterFrontEnd()
    {
        shipPrefabs = new GameObject[ShipNames.Length];
        for (int i = 0; i < ShipNames.Length; i++)
        {
            GameObject ship = PrefabRoot(ShipNames[i] + "_Player");
            ship.tag = "Vaisseau_Player";
            ship.AddComponent<AudioSource>().clip = Clip(ShipNames[i] + "_Engine", 3f);
            EngineHost.RegisterPrefab("Ships/" + ShipNames[i] + "_Player", ship);
            shipPrefabs[i] = ship;
        }
        EngineHost.RegisterScene("Startup", Startup);
        EngineHost.RegisterScene("Intro_EcranTitre", IntroEcranTitre);
        EngineHost.RegisterScene("VideoScene", VideoScene);
        EngineHost.RegisterScene("Menu", Menu);
        EngineHost.RegisterScene("Options", Options);
        EngineHost.RegisterScene("Settings", Settings);
        EngineHost.RegisterScene("Choice", Choice);
        EngineHost.RegisterScene("Credits", Credits);
        EngineHost.RegisterScene("Intro_Mobile_Title", IntroMobileTitle);
        EngineHost.RegisterScene("Ecran_TradThank", EcranTradThank);
    }

    /// <summary>
    /// The first scene: the persistent DataController with its boards, tables and clue pictures,
    /// the texts' manager, the start-up wait and the event system kept for every scene.
    /// </summary>
    static void Startup()
    {
        DataController data = Obj<DataController>("DataController");
        data.allRoundData = new RoundData();
        data.allItemData = new ItemData();
        data.plateau = Materials("Plateau Nebuleuse", "Plateau Arcade", "Plateau Cristal", "Plateau Eclipse");
        data.table = Materials("Table Nebuleuse", "Table Arcade", "Table Cristal", "Table Eclipse");
        TextAsset deck = Resources.Load<TextAsset>("spacerace_data_FR");
        data.carteQuiz = new Sprite[DataController.JsonHelper.getJsonArray<QuestionData>(deck.text).Length];
        for (int i = 0; i < data.carteQuiz.Length; i++)
        {
            data.carteQuiz[i] = Blank("Indice" + i);
        }
        Obj<LocalizationManager>("LocalizationManager");
        Obj<StartupManager>("StartupManager");
        GameObject events = Obj("EventSystem");
        events.AddComponent<EventSystem>();
        events.AddComponent<MakeGlobal>();
    }

    /// <summary>
    /// The title: a random picture in "Fade", the camera's music volume, the intro music, and a
    /// key that fades to black and opens the video.
    /// </summary>
    static void IntroEcranTitre()
    {
        Camera camera = Obj<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioSource>().clip = Clip("Ambiance", 60f);
        Obj<Image>("Fade");
        AudioSource music = Obj<AudioSource>("MusicIntro");
        music.clip = Clip("Intro", 60f);
        music.loop = true;
        music.gameObject.AddComponent<MusicIntroController>();
        EcranTitreController title = Held<EcranTitreController>("EcranTitreController");
        title.panelNormal = Obj("PanelNormal");
        title.touchScreen = Caption("TouchScreen", title.panelNormal.transform, "PRESS ANY KEY").gameObject;
        title.tabEcran = new Sprite[] { Blank("Titre1"), Blank("Titre2"), Blank("Titre3") };
        Fader();
        Wake(title);
    }

    /// <summary>
    /// The intro video, at the saved volume; a key loads the menu behind a progress bar.
    /// </summary>
    static void VideoScene()
    {
        Obj<VideoPlayer>("VideoPlayer").gameObject.AddComponent<videoPlayerTrack>();
        PlayVideoPlayer play = Obj<PlayVideoPlayer>("PlayVideoPlayer");
        play.progressBar = Obj<Image>("ProgressBar");
        play.progressText = Label("ProgressText", null, "");
    }

    /// <summary>
    /// The menu: top ten panel, question count, fly-bys, volumes, language, score reset, quit and options.
    /// </summary>
    static void Menu()
    {
        AudioSource music = Obj<AudioSource>("SoundManager");
        music.clip = Clip("Menu", 120f);
        music.gameObject.AddComponent<MenuSoundManager>();
        Obj<LensFlare>("Sun").gameObject.AddComponent<LensFlareController>();

        MenuScreenController screen = Held<MenuScreenController>("MenuScreenController");
        screen.gameObject.AddComponent<AudioSource>().clip = Clip("Flyby", 4f);
        screen.spaceShips = shipPrefabs;
        screen.spawnPoint = Point("SpawnPoint", new Vector3(-60f, 0f, 40f));
        screen.endPoint = Point("EndPoint", new Vector3(60f, 0f, 40f));
        screen.destroyerShip = Point("Destroyer", new Vector3(-80f, 20f, 80f));
        screen.destroyerShip.SetActive(false);
        screen.TrumanBattleship = Point("TrumanBattleship", new Vector3(80f, -20f, 90f));
        screen.TrumanBattleship.SetActive(false);
        screen.endspawnpointDestroyer = Point("EndDestroyer", new Vector3(80f, 20f, 80f)).transform;
        screen.endspawnpointBattleship = Point("EndBattleship", new Vector3(-80f, -20f, 90f)).transform;

        Transform canvas = Obj("Canvas").transform;
        screen.PanelHGSCMenu = Obj("PanelHGSCMenu", canvas);
        screen.hScore = Label("HScore", screen.PanelHGSCMenu.transform, "");
        Btn("CloseHGSC", screen.PanelHGSCMenu.transform, screen.CloseHGSC);
        screen.nb_Questions = Label("NbQuestions", canvas, "");
        Wake(screen);

        MenuController menu = Obj<MenuController>("MenuController");
        menu.progressBar = Obj<Image>("ProgressBar", canvas);
        menu.progressText = Caption("ProgressText", canvas, "");
        Localized(Btn("StartGameButton", canvas, menu.Option).transform, "menu_play");
        Localized(Btn("HighScoreButton", canvas, screen.OpenHGSC).transform, "menu_highscores");
        Localized(Btn("ResetButton", canvas, screen.ResetPrefs).transform, "menu_reset_scores");
        Localized(Btn("QuitButton", canvas, menu.Quitter).transform, "menu_quit");
        Localized(Btn("EnglishButton", canvas, () => LocalizationManager.instance.LoadLocalizedText("LocalizedText_en")).transform, "menu_english");
        Localized(Btn("FrenchButton", canvas, () => LocalizationManager.instance.LoadLocalizedText("LocalizedText_fr")).transform, "menu_french");
    }

    /// <summary>
    /// The options: the three levels and the board on sliders, the resolution, fullscreen, the
    /// volumes, and the buttons that start the game or go back to the menu.
    /// </summary>
    static void Options()
    {
        AudioSource music = Obj<AudioSource>("SoundManager");
        music.clip = Clip("Options", 120f);
        OptionsController options = Held<OptionsController>("OptionsController");
        Transform canvas = Obj("Canvas").transform;

        options.lifeLevelSlider = Level("LifeLevelSlider", canvas, 1, 7, 5, options.LifeLevelOnChange);
        options.lifeLevelAff = Label("LifeLevelAff", canvas, "");
        options.hackLevelSlider = Level("HackLevelSlider", canvas, 0, 6, 3, options.HackLevelOnChange);
        options.hackLevelAff = Label("HackLevelAff", canvas, "");
        options.timeLevelSlider = Level("TimeLevelSlider", canvas, 1, 6, 6, options.TimeLevelOnChange);
        options.timeLevelAff = Label("TimeLevelAff", canvas, "");
        options.PlateauSlider = Level("PlateauSlider", canvas, 0, 3, 0, options.PlateauOnChange);
        options.PlateauAff = Label("PlateauAff", canvas, "");
        options.plateau = Obj<Image>("PlateauPreview", canvas);
        options.pointsBonus = Label("PointsBonus", canvas, "");
        options.progressBar = Obj<Image>("ProgressBar", canvas);
        options.progressText = Caption("ProgressText", canvas, "");
        options.resolutionDropdown = Obj<TMP_Dropdown>("ResolutionDropdown", canvas);
        options.resolutionDropdown.onValueChanged.AddListener(delegate { options.SetResolution(); });
        options.fullScreenToggle = Obj<Toggle>("FullscreenToggle", canvas);
        options.fullScreenToggle.onValueChanged.AddListener(delegate { options.SetFullscreen(); });
        Slider volume = Level("Slider Volume", canvas, 0, 1, 1, null);
        volume.wholeNumbers = false;
        volume.onValueChanged.AddListener(value => music.volume = value);
        Level("Slider VolumeFX", canvas, 0, 1, 1, null).wholeNumbers = false;
        Localized(canvas, "options_title");
        Localized(options.lifeLevelSlider.transform, "options_crystals");
        Localized(options.hackLevelSlider.transform, "options_hacks");
        Localized(options.timeLevelSlider.transform, "options_time");
        Localized(options.PlateauSlider.transform, "options_board");
        Localized(Btn("ApplyButton", canvas, options.StartGame).transform, "options_apply");
        Localized(Btn("BackButton", canvas, options.BackButton).transform, "options_back");
        Wake(options);
    }

    /// <summary>
    /// The settings: resolution and fullscreen, saved on demand, back to the menu or on to the options.
    /// </summary>
    static void Settings()
    {
        Obj<AudioSource>("SoundManager").clip = Clip("Settings", 120f);
        SettingsController settings = Held<SettingsController>("SettingsController");
        Transform canvas = Obj("Canvas").transform;
        settings.resolutionDropdown = Obj<TMP_Dropdown>("ResolutionDropdown", canvas);
        settings.resolutionDropdown.onValueChanged.AddListener(delegate { settings.SetResolution(); });
        settings.fullScreenToggle = Obj<Toggle>("FullscreenToggle", canvas);
        settings.fullScreenToggle.onValueChanged.AddListener(delegate { settings.SetFullscreen(); });
        settings.progressBar = Obj<Image>("ProgressBar", canvas);
        settings.progressText = Caption("ProgressText", canvas, "");
        Btn("SaveButton", canvas, settings.SaveSettings);
        Btn("ApplyButton", canvas, settings.StartGame);
        Btn("BackButton", canvas, settings.BackButton);
        Wake(settings);
    }

    /// <summary>
    /// The ship choice: fifteen ships on a turntable, a padlock for the locked ones, the error
    /// panel, the counter, and the mouse wheel that brings the camera closer.
    /// </summary>
    static void Choice()
    {
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<AudioSource>().clip = Clip("Clic", 0.2f);
        ChoiceShip choice = Obj<ChoiceShip>("Ships");
        choice.gameObject.AddComponent<AudioSource>().clip = Clip("Choix", 2f);
        choice.spaceShips = new GameObject[ShipNames.Length];
        for (int i = 0; i < ShipNames.Length; i++)
        {
            GameObject ship = Obj(ShipNames[i], choice.transform);
            ship.AddComponent<TextMeshProUGUI>().text = "Ship " + (i + 1) + " of the fleet: " + ShipNames[i] + ".";
            ship.AddComponent<AudioSource>().clip = Clip(ShipNames[i] + "_Engine", 3f);
            choice.spaceShips[i] = ship;
        }
        choice.padLock = Obj("PadLock", choice.transform);
        choice.ouverture = Obj<Light>("Ouverture");
        choice.ouverture.spotAngle = 30f;
        choice.panelErreur = Obj("PanelErreur", canvas.transform);
        Caption("Erreur", choice.panelErreur.transform, "LOCKED SHIP / VAISSEAU BLOQUE");
        choice.panelErreur.SetActive(false);
        choice.Compteur = Label("Compteur", canvas.transform, "").gameObject;
        choice.description = Label("Description", canvas.transform, "");
        choice.progressBar = Obj<Image>("ProgressBar", canvas.transform);
        choice.progressText = Caption("ProgressText", canvas.transform, "");
        TextMeshProUGUI nameShip = Label("NameShip", canvas.transform, "");
        Btn("Accepter", canvas.transform, choice.Accepter);
        Btn("Retour", canvas.transform, choice.Retour);
        Btn("NextShip", canvas.transform, choice.NextShip);
        Btn("PrevShip", canvas.transform, choice.PrevShip);
        Caption("Mouse", canvas.transform, "SCROLL");

        MouseWheelController wheel = Held<MouseWheelController>("Main Camera");
        wheel.tag = "MainCamera";
        wheel.gameObject.AddComponent<Camera>();
        wheel.transform.position = new Vector3(0f, 1f, -9.91f);
        wheel.descriptionText = choice.description;
        wheel.fondDescription = Obj<Image>("FondDescription", canvas.transform);
        wheel.nameShipText = nameShip;
        Wake(wheel);
    }

    /// <summary>
    /// The credits: the normal or the demo panel, and a key that fades to black and opens the mobile title.
    /// </summary>
    static void Credits()
    {
        CreditController credit = Held<CreditController>("CreditController");
        credit.panelNormal = Obj("PanelNormal");
        Caption("CreditsNormal", credit.panelNormal.transform, "SPACE RACE QUIZ - CREDITS");
        credit.panelDemo = Obj("PanelDemo");
        Caption("CreditsDemo", credit.panelDemo.transform, "SPACE RACE QUIZ - DEMO CREDITS");
        credit.touchScreen = Caption("TouchScreen", null, "PRESS ANY KEY").gameObject;
        Fader();
        Wake(credit);
    }

    /// <summary>
    /// The mobile title: a key loads the menu behind a progress bar.
    /// </summary>
    static void IntroMobileTitle()
    {
        TitleController title = Held<TitleController>("TitleController");
        title.touchScreen = Caption("TouchScreen", null, "TOUCH THE SCREEN").gameObject;
        title.progressBar = Obj<Image>("ProgressBar");
        title.progressText = Caption("ProgressText", null, "");
        Wake(title);
    }

    /// <summary>
    /// The translators' thanks: a key fades to black and opens the video.
    /// </summary>
    static void EcranTradThank()
    {
        EcranTradThankController thanks = Held<EcranTradThankController>("EcranTradThankController");
        thanks.panelNormal = Obj("PanelNormal");
        Caption("Thanks", thanks.panelNormal.transform, "THANKS TO OUR TRANSLATORS");
        thanks.touchScreen = Caption("TouchScreen", null, "PRESS ANY KEY").gameObject;
        Fader();
        Wake(thanks);
    }

    static Text Caption(string name, Transform parent, string text)
    {
        Text caption = Obj<Text>(name, parent);
        caption.text = text;
        return caption;
    }

    /// <summary>
    /// A label under parent whose text is read from the loaded language by key.
    /// </summary>
    static void Localized(Transform parent, string key)
    {
        Label(key, parent, "").gameObject.AddComponent<LocalizedText>().key = key;
    }

    /// <summary>
    /// A slider of whole numbers from min to max, calling onChange (when given) as its value changes.
    /// </summary>
    static Slider Level(string name, Transform parent, int min, int max, int value, UnityEngine.Events.UnityAction onChange)
    {
        Slider slider = Obj<Slider>(name, parent);
        slider.wholeNumbers = true;
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        if (onChange != null)
        {
            slider.onValueChanged.AddListener(delegate { onChange(); });
        }
        return slider;
    }

    static GameObject Point(string name, Vector3 position)
    {
        GameObject point = Obj(name);
        point.transform.position = position;
        return point;
    }

    static Material[] Materials(params string[] names)
    {
        Material[] materials = new Material[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            materials[i] = new Material { name = names[i] };
        }
        return materials;
    }
}
