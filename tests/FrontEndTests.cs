/*
 * Drives the game's front end through a Player that executes typed script lines ("wait", "key",
 * "load", "click", "set", "axis"). After each step it checks the active scene, the DataController
 * and the encrypted prefs through the Game helpers. Play starts a player with no prefs path.
 * SavedPrefs writes a prefs file first and Restart starts a player on it, so a test can check what
 * a former run's saved values do at start-up. ToMenu and ToOptions are the shared scripts that
 * reach the menu and the options scene.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// The front end played as the example plays it: start-up, title screens, language, menu,
/// options, settings, ship choice and credits.
/// </summary>
public class FrontEndTests
{
    /// <summary>
    /// The first key leaves the title screen. The 1.1 s wait covers its fade, which is about half
    /// done at 0.5 s and above 0.97 alpha at 1.1 s. The second key leaves VideoScene straight for
    /// Menu, which has no fade.
    /// </summary>
    static readonly string[] ToMenu = { "wait 0.1", "key", "wait 1.1", "key", "wait 0.1" };
    /// <summary>
    /// Menu's start button opens Options, so one click and a short wait extend the menu script.
    /// Concat builds a new array and leaves ToMenu as it was.
    /// </summary>
    static readonly string[] ToOptions = ToMenu.Concat(new[] { "click StartGameButton", "wait 0.1" }).ToArray();

    static Player Play(params string[] lines)
    {
        // The StringWriter takes the player's output. The path is null here, while Restart passes
        // the file that SavedPrefs wrote.
        Player player = new Player(new StringWriter(), null);
        player.Start();
        Run(player, lines);
        return player;
    }

    /// <summary>
    /// A player started on the prefs file at path, as a build started again.
    /// </summary>
    static Player Restart(string path)
    {
        Player player = new Player(new StringWriter(), path);
        player.Start();
        // One short wait lets start-up read the prefs and reach the title before the caller checks
        // anything.
        player.Execute("wait 0.1");
        return player;
    }

    /// <summary>
    /// A prefs file holding what save wrote, as a former run leaves it.
    /// </summary>
    static string SavedPrefs(Action save)
    {
        // A new Guid per call gives each test its own temp prefs file. Every caller deletes the
        // file after its restart.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // Reset runs before the path is set and before save writes, so the file holds the reset
        // host state plus whatever save sets.
        EngineHost.Reset();
        EngineHost.PrefsPath = path;
        save();
        EngineHost.SavePrefs();
        return path;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so an inactive panel counts as not shown.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;

    static string Resource(string file) => File.ReadAllText(Path.Combine(EngineHost.ResourcesPath, file));

    /// <summary>
    /// The deck file takes an upper-case language code ("FR", "EN"), while Texts takes a lower-case
    /// one ("fr", "en").
    /// </summary>
    static QuestionData[] Deck(string language) => DataController.JsonHelper.getJsonArray<QuestionData>(Resource("spacerace_data_" + language + ".json"));

    static LocalizationItem[] Texts(string language) => JsonUtility.FromJson<LocalizationData>(Resource("LocalizedText_" + language + ".json")).items;

    /// <summary>
    /// A top-ten row is four encrypted keys prefixed by its index. Row 0, for example, reads
    /// "0HScore", "0HScoreName", "0HLevelScore" and "0HMedalScore", returned as score, name, level
    /// and medal.
    /// </summary>
    static (int, string, int, int) Row(int i) => (EncryptedPlayerPrefs.GetInt(i + "HScore"), EncryptedPlayerPrefs.GetString(i + "HScoreName"), EncryptedPlayerPrefs.GetInt(i + "HLevelScore"), EncryptedPlayerPrefs.GetInt(i + "HMedalScore"));

    [Fact]
    public void StartupReadsTheSavedSettingsSeedsTheTopTenLoadsDeckAndTextsAndOpensTheTitle()
    {
        // The values differ from the defaults (5, 3, 6 and 1024 x 768), so matching them proves
        // start-up read the file.
        string path = SavedPrefs(() =>
        {
            EncryptedPlayerPrefs.SetString("ResolutionPreference", "800,600");
            EncryptedPlayerPrefs.SetInt("FullscreenPreference", 0);
            EncryptedPlayerPrefs.SetInt("Plateau", 2);
            EncryptedPlayerPrefs.SetInt("LifeLevel", 2);
            EncryptedPlayerPrefs.SetInt("HackLevel", 1);
            EncryptedPlayerPrefs.SetInt("TimeLevel", 3);
            EncryptedPlayerPrefs.SetInt("nameChoiceShip", 1);
            EncryptedPlayerPrefs.SetInt("newShip", 1);
            EncryptedPlayerPrefs.SetInt("ShipWin", 10);
        });
        Restart(path);
        File.Delete(path);

        Assert.Equal("Intro_EcranTitre", Scene);
        DataController data = Data;
        // encours carries the saved Plateau (2) and hackNb follows HackLevel (1). newShip is
        // already saved, so shipWin stays at 10.
        Assert.Equal((2, 2, 1, 1, 3, 1, 10), (data.encours, data.LifeLevel, data.HackLevel, data.hackNb, data.TimeLevel, data.nameChoiceShip, data.shipWin));
        Assert.Equal((800, 600, false), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreen));
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal((1000, "SPACE RACE QUIZ", 0, 0), Row(i));
        }
        // The score is 1000 when read through EncryptedPlayerPrefs, but the plain key under the
        // same name does not hold "1000".
        Assert.NotEqual("1000", PlayerPrefs.GetString("0HScore"));

        QuestionData[] file = Deck("FR");
        QuestionData[] loaded = data.allRoundData.questions;
        Assert.Equal(file.Length, data.cartesNb);
        // Both lists are sorted before comparing, so only the set of questions must match and load
        // order may differ.
        Assert.Equal(file.Select(question => question.question).OrderBy(text => text), loaded.Select(question => question.question).OrderBy(text => text));
        Assert.All(loaded, question => Assert.Equal(file.Single(saved => saved.id == question.id).reponses.Select(answer => answer.text).OrderBy(text => text), question.reponses.Select(answer => answer.text).OrderBy(text => text)));
        Assert.Contains(loaded, question => !question.reponses.Select(answer => answer.id).SequenceEqual(file.Single(saved => saved.id == question.id).reponses.Select(answer => answer.id)));
        Assert.Equal(data.cartesNb, data.carteQuiz.Length);
        Assert.All(Texts("fr"), item => Assert.Equal(item.value, LocalizationManager.instance.GetLocalizedValue(item.key)));
    }

    [Fact]
    public void AnOldSaveWithoutNewShipGetsThreeMoreLockedShipsAndTheFirstShipChosen()
    {
        string path = SavedPrefs(() =>
        {
            EncryptedPlayerPrefs.SetInt("ShipWin", 9);
            EncryptedPlayerPrefs.SetInt("nameChoiceShip", 4);
        });
        Restart(path);
        File.Delete(path);

        // With no newShip flag, shipWin 9 becomes 12, three more, and the saved ship index 4 falls
        // back to 0.
        Assert.Equal((12, 0), (Data.shipWin, Data.nameChoiceShip));
        // No level was saved: the defaults are stored and used.
        Assert.Equal((5, 3, 3, 6), (Data.LifeLevel, Data.HackLevel, Data.hackNb, Data.TimeLevel));
        // Both the new count and the newShip flag are written back to the prefs.
        Assert.Equal((12, 1), (EncryptedPlayerPrefs.GetInt("ShipWin"), EncryptedPlayerPrefs.GetInt("newShip")));
    }

    [Theory]
    [InlineData("Intro_EcranTitre", "VideoScene")]
    [InlineData("Ecran_TradThank", "VideoScene")]
    [InlineData("Credits", "Intro_Mobile_Title")]
    [InlineData("VideoScene", "Menu")]
    [InlineData("Intro_Mobile_Title", "Menu")]
    public void ATitleScreenShowsItsPromptThenAKeyFadesOutAndOpensTheNextScene(string scene, string next)
    {
        // Together with the next wait, this places the prompt's appearance between 2.9 s and 3.1 s
        // after the scene loads.
        Player player = Play("wait 0.1", "load " + scene, "wait 2.9");
        Assert.False(Shown("TouchScreen"));
        player.Execute("wait 0.2");
        Assert.Equal(scene != "VideoScene", Shown("TouchScreen"));
        Image overlay = Shown("FadeOverlay") ? Get<Image>("FadeOverlay") : null;
        // Only scenes other than VideoScene and Intro_Mobile_Title have a fade overlay. Those two
        // change scene within 0.5 s of the key.
        Assert.Equal(scene != "VideoScene" && scene != "Intro_Mobile_Title", overlay != null);

        Run(player, "key", "wait 0.5");
        if (overlay != null)
        {
            Assert.Equal(scene, Scene);
            // Half a second after the key, the scene has not changed and the overlay is about half
            // opaque. By 1.1 s it is nearly opaque and the next scene is open.
            Assert.InRange(overlay.color.a, 0.4f, 0.6f);
            player.Execute("wait 0.6");
            Assert.True(overlay.color.a > 0.97f);
        }
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void CreditsShowTheDemoPanelOnlyInTheDemo()
    {
        Player player = Play("wait 0.1");
        // isDemo is set after start-up but before Credits loads, which is when the panel is
        // chosen.
        Data.isDemo = true;
        Run(player, "load Credits", "wait 0.1");

        Assert.Equal((false, true), (Shown("PanelNormal"), Shown("PanelDemo")));
    }

    [Fact]
    public void EnglishAnswersItsKeysAMissingKeyIsToldAndTheNextGameTakesTheEnglishDeck()
    {
        Player player = Play(ToMenu);
        Assert.Equal("JOUER", Label("menu_play"));
        Text progress = Get<Text>("ProgressText");

        player.Execute("click EnglishButton");
        Assert.Equal("en", Data.localisation);
        Assert.All(Texts("en"), item => Assert.Equal(item.value, LocalizationManager.instance.GetLocalizedValue(item.key)));
        Assert.Equal("Il manque la clé", LocalizationManager.instance.GetLocalizedValue("no_such_key"));
        // Menu labels already drawn stay French after the language switch. The next scene,
        // Options, shows English labels.
        Assert.Equal("JOUER", Label("menu_play"));

        Run(player, "click StartGameButton", "wait 0.1");
        // The progress text object found in Menu shows the English "LOADING..." after the start
        // click.
        Assert.Equal("LOADING...", progress.text);
        Assert.Equal(("APPLY", "BACK"), (Label("options_apply"), Label("options_back")));
        QuestionData[] english = Deck("EN");
        // Questions are matched by id, because their order after loading need not follow the file.
        Assert.All(Data.allRoundData.questions, question => Assert.Equal(english.Single(saved => saved.id == question.id).question, question.question));
    }

    [Fact]
    public void MenuShowsTheTopTenWithMedalsCountsQuestionsCyclesThePanelResetsScoresQuitsAndOpensOptions()
    {
        Player player = Play("wait 0.1");
        // AddScore takes name, score, level and medal, in the same order Row returns them, except
        // that the name comes first.
        Data.AddScore("Ace", 5000, 2, 1);
        Data.AddScore("Bob", 3000, 1, 3);
        EncryptedPlayerPrefs.SetFloat("Volume", 0.4f);
        EncryptedPlayerPrefs.SetFloat("VolumeFX", 0.3f);
        EncryptedPlayerPrefs.SetInt("ShipWin", 9);
        // The first wait is skipped because Play has already waited 0.1 s.
        Run(player, ToMenu.Skip(1).ToArray());

        Assert.Equal("Menu", Scene);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MusicIntroController>());
        Assert.Equal((0.4f, 0.3f), (Get<AudioSource>("SoundManager").volume, Get<AudioSource>("MenuScreenController").volume));
        Assert.Contains(GameObject.FindGameObjectWithTag("Vaisseau_Player").name, new[] { "StringRay_Player(Clone)", "Tardis_Player(Clone)", "Viper_Player(Clone)" });
        TMP_Text scores = UnityEngine.Object.FindObjectOfType<MenuScreenController>().hScore;
        // Names are upper-cased and scores padded to six digits. Medal 1 gives sprite 16 and medal
        // 3 gives sprite 18, while the seeded rows, with medal 0, get no sprite.
        Assert.StartsWith("<pos=5%>005000<pos=25%>ACE<pos=90%><sprite=16><br><pos=5%>003000<pos=25%>BOB<pos=90%><sprite=18><br><pos=5%>001000<pos=25%>SPACE RACE QUIZ<br>", scores.text);
        player.Execute("wait 0.5");
        // The question count label is filled only after a short delay.
        Assert.Equal(Data.cartesNb + " Questions", Label("NbQuestions"));

        Assert.False(Shown("PanelHGSCMenu"));
        // Counting from the menu's last start wait, the panel appears by about 10.3 s and is
        // hidden again by 30.3 s. It is still hidden at 59.8 s and back at 60.4 s, so it reappears
        // on a cycle near one minute.
        player.Execute("wait 9.7");
        Assert.True(Shown("PanelHGSCMenu"));
        player.Execute("wait 20");
        Assert.False(Shown("PanelHGSCMenu"));
        player.Execute("wait 29.5");
        Assert.False(Shown("PanelHGSCMenu"));
        player.Execute("wait 0.6");
        Assert.True(Shown("PanelHGSCMenu"));
        player.Execute("click CloseHGSC");
        Assert.False(Shown("PanelHGSCMenu"));
        player.Execute("click HighScoreButton");
        Assert.True(Shown("PanelHGSCMenu"));

        player.Execute("click ResetButton");
        // Reset brings back ten seeded rows of 1000 and the default name.
        Assert.Equal(string.Concat(Enumerable.Repeat("<pos=5%>001000<pos=25%>SPACE RACE QUIZ<br>", 10)), scores.text);
        // The same reset lifts shipWin from 9 to 12, both in DataController and in the prefs.
        Assert.Equal((12, 12), (Data.shipWin, EncryptedPlayerPrefs.GetInt("ShipWin")));

        Assert.False(player.Execute("click QuitButton"));
        Text progress = Get<Text>("ProgressText");
        Button start = Get<Button>("StartGameButton");
        Run(player, "click StartGameButton", "wait 0.1");
        // The start click leaves the button non-interactable, shows the French loading text and
        // opens Options.
        Assert.Equal(("CHARGEMENT...", false, "Options"), (progress.text, start.interactable, Scene));
    }

    [Fact]
    public void OptionsShowLevelsBonusAndBoardAndStartGameSavesWhatTheNextOptionsReadBack()
    {
        Player player = Play(ToOptions);
        // One item card is loaded for each JSON file in the CarteItem folder.
        Assert.Equal(Directory.GetFiles(Path.Combine(EngineHost.ResourcesPath, "CarteItem"), "*.json").Length, Data.allItemData.cardsItem.Length);
        Assert.Equal(("5 : Let's Rock", "3 : Poke-Man", "oo : Pause :)", "Points Bonus : 000", "Plateau Nebuleuse"), (Label("LifeLevelAff"), Label("HackLevelAff"), Label("TimeLevelAff"), Label("PointsBonus"), Label("PlateauAff")));

        Run(player, "set LifeLevelSlider 2", "set HackLevelSlider 0", "set TimeLevelSlider 1", "set PlateauSlider 2", "set ResolutionDropdown 2", "set FullscreenToggle false", "set Slider Volume 0.5");
        // A life level of 2, hack level of 0, time level of 1 and plateau 2 together give 260
        // bonus points.
        Assert.Equal(("2 : Extra Crispy", "0 : Metal Bug", "30s : Speedrun", "Points Bonus : 260", "Plateau Cristal"), (Label("LifeLevelAff"), Label("HackLevelAff"), Label("TimeLevelAff"), Label("PointsBonus"), Label("PlateauAff")));
        // Time level 1 is labelled 30s but sets timeAnswer to 31. cristauxCount and encours both
        // follow the plateau slider.
        Assert.Equal(("Plateau Cristal", 2, 0, 31, 2), (Get<Image>("PlateauPreview").material.name, Data.cristauxCount, Data.hackNb, Data.timeAnswer, Data.encours));
        // The resolution, fullscreen and volume settings take effect as soon as they are set,
        // before Apply.
        Assert.Equal((Get<TMP_Dropdown>("ResolutionDropdown").options[2].text, false, 0.5f), (Screen.currentResolution.width + " x " + Screen.currentResolution.height, Screen.fullScreen, Get<AudioSource>("SoundManager").volume));

        Run(player, "click ApplyButton", "wait 0.1");
        Assert.Equal("Choice", Scene);
        // Retour from Choice needs about 2 s before Options opens. Options then reads back every
        // value that the Apply click saved.
        Run(player, "click Retour", "wait 2.1");
        Assert.Equal("Options", Scene);
        Assert.Equal((2f, 0f, 1f, 2f, 0.5f), (Get<Slider>("LifeLevelSlider").value, Get<Slider>("HackLevelSlider").value, Get<Slider>("TimeLevelSlider").value, Get<Slider>("PlateauSlider").value, Get<Slider>("Slider Volume").value));
        Assert.Equal((2, false, "Points Bonus : 260"), (Get<TMP_Dropdown>("ResolutionDropdown").value, Get<Toggle>("FullscreenToggle").isOn, Label("PointsBonus")));
    }

    [Fact]
    public void SettingsListResolutionsAndSaveAChoiceThatTheNextStartApplies()
    {
        string path = SavedPrefs(() => { });
        Player player = Restart(path);
        Run(player, "load Settings", "wait 0.1");
        TMP_Dropdown dropdown = Get<TMP_Dropdown>("ResolutionDropdown");
        Assert.Equal(Screen.resolutions.Select(resolution => resolution.width + " x " + resolution.height), dropdown.options.Select(option => option.text));
        // With the empty prefs file, the dropdown starts on 1024 x 768.
        Assert.Equal((1024, 768), (Screen.resolutions[dropdown.value].width, Screen.resolutions[dropdown.value].height));

        Run(player, "set ResolutionDropdown 0", "set FullscreenToggle false", "click SaveButton", "click ApplyButton", "wait 0.1");
        Assert.Equal("Options", Scene);
        Run(player, "load Settings", "click BackButton", "wait 0.1");
        Assert.Equal("Menu", Scene);
        // This writes the saved choice to the temp file before the second restart reads it.
        EngineHost.SavePrefs();

        Restart(path);
        File.Delete(path);
        Assert.Equal((Screen.resolutions[0].width, Screen.resolutions[0].height, false), (Screen.currentResolution.width, Screen.currentResolution.height, Screen.fullScreen));
    }

    [Fact]
    public void ShipChoiceWrapsRefusesALockedShipForTwoSecondsAndFliesTheAcceptedShipToSpaceMain()
    {
        Player player = Play(ToOptions);
        Run(player, "click ApplyButton", "wait 0.1");
        // The counter is 1-based out of 15 ships, and the first ship is open.
        Assert.Equal(("StringRay", "1/15", Label("StringRay")), (Label("NameShip"), Label("Compteur"), Label("Description")));

        player.Execute("click PrevShip");
        // PrevShip from the first ship wraps to the fifteenth, which is locked: blank description
        // and the padlock shown.
        Assert.Equal(("bloqué", "15/15", "", true), (Label("NameShip"), Label("Compteur"), Label("Description"), Shown("PadLock")));
        player.Execute("click NextShip");
        Assert.Equal(("StringRay", "1/15", false), (Label("NameShip"), Label("Compteur"), Shown("PadLock")));
        Run(player, "click NextShip", "click NextShip", "click NextShip");
        Assert.Equal(("bloqué", "4/15"), (Label("NameShip"), Label("Compteur")));
        Run(player, "click Accepter", "wait 1.9");
        Assert.True(Shown("PanelErreur"));
        player.Execute("wait 0.2");
        // The error panel for a locked ship closes between 1.9 s and 2.1 s, and the scene stays on
        // Choice.
        Assert.Equal((false, "Choice"), (Shown("PanelErreur"), Scene));

        Run(player, "axis Mouse ScrollWheel 1", "wait 0.1", "axis Mouse ScrollWheel 0");
        // One scroll step hides the "Mouse" hint and moves the camera to z = -8.91.
        Assert.Equal((false, -8.91f), (Shown("Mouse"), (float)Math.Round(Get<Transform>("Main Camera").position.z, 2)));

        Run(player, "click PrevShip");
        Button accept = Get<Button>("Accepter");
        Run(player, "click Accepter");
        // The third ship, Viper, is stored as index 2. The accept button is disabled once it is
        // clicked.
        Assert.Equal(("Viper", false, "Viper_Player", 2), (Label("NameShip"), accept.interactable, Data.nameShip, EncryptedPlayerPrefs.GetInt("nameChoiceShip")));
        player.Execute("wait 2.1");
        Assert.Equal("SpaceMain", Scene);
    }

    [Fact]
    public void AddScorePushesLowerRowsDownKeepsTiesInOrderAndDropsTheTenth()
    {
        Player player = Play("wait 0.1");
        Data.AddScore("ACE", 1500, 1, 1);
        Data.AddScore("TIE", 1500, 2, 2);
        Data.AddScore("LOW", 999, 3, 3);

        Assert.Equal((1500, "ACE", 1, 1), Row(0));
        // An equal score is placed below the earlier one. These two rows push two seeded rows out
        // of the ten.
        Assert.Equal((1500, "TIE", 2, 2), Row(1));
        for (int i = 2; i < 10; i++)
        {
            // 999 ranks below every seeded 1000, so it never enters the table.
            Assert.Equal((1000, "SPACE RACE QUIZ", 0, 0), Row(i));
        }
        // No eleventh row appears under the plain key "10HScore".
        Assert.False(PlayerPrefs.HasKey("10HScore"));
    }
}
