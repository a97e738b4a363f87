/*
 * Drives the board scene through a Player that runs scripted command strings (waits, scene loads,
 * clicks, touches, keys, sets and axes) and checks the DataController and scene objects after each
 * step. Each test first calls Board, which builds a fresh Player, passes through the Options
 * scene, keeps Data in the data field and then loads SpaceMain. Roll, LandOnItem, Slot and Answer
 * all share that player and data, so Board must run before any of them. LandOnItem steers the item
 * deck by setting its index before the roll, and Slot picks an answer button from the question
 * currently in play.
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
/// The board (SpaceMain) played through the example's player: the roll, the quiz, hint, item,
/// merchant and boss cards, the end of the game, the in-game menus, the music and the details.
/// </summary>
public class BoardTests
{
    /// <summary>
    /// Created anew by Board for each test; every helper sends its commands to this instance.
    /// </summary>
    Player player;
    /// <summary>
    /// Read from Data after Options has run, so the levels and decks it set are in place; tests
    /// write fields here before a roll to set up a case.
    /// </summary>
    DataController data;

    /// <summary>
    /// A new game as the player starts one: the options set the levels and deal the decks, then the board opens.
    /// </summary>
    void Board()
    {
        // The StringWriter takes the player's output, which nothing here reads back.
        player = new Player(new StringWriter(), null);
        player.Start();
        // The waits give the scenes frames to run before Data is read on the next line.
        Do("wait 0.5", "load Options", "wait 0.1");
        data = Data;
        Do("load SpaceMain", "wait 0.1");
    }

    /// <summary>
    /// Passes the lines in order to Run against the current player, so Board must have set player
    /// first.
    /// </summary>
    void Do(params string[] lines)
    {
        Run(player, lines);
    }

    /// <summary>
    /// A click throws the die, the face touches the board, and the turn goes on until its card can be played.
    /// </summary>
    void Roll(int face, float seconds = 4.5f)
    {
        // The bare click throws the die, the touch gives the face and the board object it lands
        // on, and the wait covers the ship's move and the card's arrival. The default 4.5 seconds
        // suits short moves, and the win test passes 8 for the trip to the end.
        Do("click", "touch " + face + " Planche", "wait " + seconds);
    }

    /// <summary>
    /// The item deck's next card is the one from that file, and a six takes the ship from the start to
    /// the item square 5.
    /// </summary>
    void LandOnItem(string file)
    {
        // The cast to UnityEngine.Object reads each card's asset name; the matching position
        // becomes the deck index, so the next item draw deals that card.
        data.indexItemCard = Array.FindIndex(data.allItemData.cardsItem, card => ((UnityEngine.Object)card).name == file);
        // The first roll counts the start square, so a six from square 0 ends on square 5, just as
        // a three ends on point 2.
        Roll(6);
    }

    /// <summary>
    /// The answer button of the card in play holding the right answer, or a wrong one.
    /// </summary>
    string Slot(bool right)
    {
        // The card in play sits at indexCard - 1, the same index the roll test reads the shown
        // question from.
        QuestionData question = data.allRoundData.questions[data.indexCard - 1];
        // Takes the first answer whose id equals the correct id (or, for a wrong slot, differs
        // from it) and turns its zero-based position into a one-based button name. If the correct
        // answer is third, Slot(true) gives Reponse3 and Slot(false) gives Reponse1.
        return "Reponse" + (Array.FindIndex(question.reponses, answer => (answer.id == question.correct) == right) + 1);
    }

    void Answer(bool right)
    {
        // The 2.1 second wait lets the answer's result come in before Continue, and the last wait
        // lets the card leave.
        Do("click " + Slot(right), "wait 2.1", "click Continue", "wait 0.1");
    }

    static PathFollowers Ship()
    {
        // The ship is found by its Player tag; the tests read its currentPoint, path and position
        // through this.
        return GameObject.FindGameObjectWithTag("Player").GetComponent<PathFollowers>();
    }

    [Fact]
    public void ARollThrowsTheDieShowsItsNumberAndMovesTheShipToAQuizCard()
    {
        Board();
        // The LANCE-MOI prompt follows the flag, which comes back after a frame without it.
        Assert.False(Get<TMP_Text>("LanceMoi").enabled);
        data.lanceMoi = true;
        Do("wait 0.1");
        Assert.True(Get<TMP_Text>("LanceMoi").enabled);
        // A click on nothing in particular throws the die: its clone appears and the idle board
        // die d6 goes away.
        Do("click");
        Assert.NotNull(GameObject.Find("Dé(Clone)"));
        Assert.Null(GameObject.Find("d6"));
        Do("touch 3 Planche");
        // diceValue is set as soon as the die touches the board, before the ship moves.
        Assert.Equal(3, data.diceValue);
        Do("wait 2");
        Assert.Equal("3", GameObject.Find("NumeroDe(Clone)").GetComponentInChildren<TextMeshPro>().text);
        // The first roll counts the start square: a 3 takes the ship from point 0 to point 2.
        Assert.Equal(2, Ship().currentPoint);
        Assert.Equal(Ship().path[2].position, Ship().transform.position);
        Assert.Equal(2, data.shipPosition);
        Assert.True(data.playCard);
        // The card turns face up two seconds after it comes.
        Do("wait 2");
        QuestionData question = data.allRoundData.questions[data.indexCard - 1];
        Assert.Equal(question.question, GameObject.Find("Question").GetComponent<Text>().text);
        // Index 3 is the fourth answer, shown on the one-based button Reponse4.
        Assert.Equal(question.reponses[3].text, Label("Reponse4"));
    }

    [Fact]
    public void ARightAnswerScoresItsSectorAndLevelBonusAndContinueGivesTheDiceBack()
    {
        Board();
        data.LifeLevel = 2;
        data.HackLevel = 1;
        Roll(4);
        Do("click " + Slot(true), "wait 2.1");
        // Sector 1 gives 100, crystal level 2 adds 120 and hack level 1 adds 80.
        Assert.Equal(300, data.score);
        Assert.Equal("CREDITS : 00300", GameObject.Find("Score").GetComponent<Text>().text);
        // A right answer leaves isMedal at 3, where a wrong one leaves 1 and a used hint 2, as the
        // other tests check.
        Assert.Equal(3, data.isMedal);
        Do("click Continue", "wait 0.1");
        // Continue removes the card and hands the turn back: playDice is on and the board die
        // returns.
        Assert.Null(GameObject.Find("QuizCarte(Clone)"));
        Assert.True(data.playDice);
        Assert.NotNull(GameObject.Find("d6"));
    }

    [Fact]
    public void AWrongAnswerCostsACrystalAndTheMedalWhileTheCameraShakes()
    {
        Board();
        Roll(2);
        // The camera's resting position is taken before answering so the shake and its end can be
        // compared with it.
        Vector3 rest = Camera.main.transform.localPosition;
        Do("click " + Slot(false));
        Assert.NotEqual(rest, Camera.main.transform.localPosition);
        // The game starts with five crystals, as the refused trade shows, so one wrong answer
        // leaves four.
        Assert.Equal(4, data.cristauxCount);
        Assert.Equal("4", Label("NbCristalText"));
        Assert.Equal(1, data.isMedal);
        Assert.False(data.onlyGoodRep);
        // A second later the shake is over and the camera is back exactly where it was.
        Do("wait 1");
        Assert.Equal(rest, Camera.main.transform.localPosition);
    }

    [Fact]
    public void WhenTimeRunsOutACrystalIsLostAndTheAnswerShown()
    {
        Board();
        // TimeLevel 1 turns the timer on and timeAnswer gives it five seconds, so the time runs
        // out during the wait below.
        data.TimeLevel = 1;
        data.timeAnswer = 5;
        Roll(2);
        Assert.NotNull(GameObject.Find("Timer(Clone)"));
        // While the timer runs there is no Continue button; it only comes once the time is up.
        Assert.Null(GameObject.Find("Continue"));
        Do("wait 5");
        Assert.Equal(4, data.cristauxCount);
        // The Feedback text turning on is how the answer is shown.
        Assert.True(GameObject.Find("Feedback").GetComponent<Text>().enabled);
        Do("click Continue", "wait 0.1");
        Assert.Null(GameObject.Find("Timer(Clone)"));
        Assert.True(data.playDice);
    }

    [Fact]
    public void HintsStrikeUpToThreeWrongAnswersShowTheClueAndLockAtZero()
    {
        Board();
        // Four hints: three strike wrong answers and the fourth is spent on the clue, which leaves
        // zero.
        data.hackNb = 4;
        Roll(2);
        for (int i = 0; i < 3; i++)
        {
            // Each hint opens the hint card and chooses BadAnswer, which strikes one wrong answer.
            Do("click HackCard1", "click BadAnswer");
        }
        // Exactly three of the four answer buttons are disabled while the right one stays enabled.
        Assert.Equal(3, Enumerable.Range(1, 4).Count(n => !GameObject.Find("Reponse" + n).GetComponent<Button>().enabled));
        Assert.True(GameObject.Find(Slot(true)).GetComponent<Button>().enabled);
        // The fourth child of a struck button is an image whose alpha goes to 1.
        Assert.Equal(1f, GameObject.Find(Slot(false)).transform.GetChild(3).GetComponent<Image>().color.a);
        Assert.Equal(2, data.isMedal);
        Do("click HackCard1");
        // With all three wrong answers struck, BadAnswer can no longer be chosen.
        Assert.False(GameObject.Find("BadAnswer").GetComponent<Button>().interactable);
        Do("click Screenshot");
        Image clue = GameObject.Find("Indice").GetComponent<Image>();
        Assert.True(clue.enabled);
        // The clue shows the quiz card picture stored at idCard.
        Assert.Same(data.carteQuiz[data.idCard], clue.sprite);
        Assert.Equal(0, data.hackNb);
        Assert.Equal("0", Label("NbHackText"));
        // At zero hints the hint card's button stops being interactable.
        Assert.False(GameObject.Find("HackCard1").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AnImmediateGainAppliesAndItsQuizCardThenGivesTheDiceBack()
    {
        Board();
        LandOnItem("gain_cristal");
        Assert.Equal("Cristal trouvé", Label("NomItem"));
        int drawn = data.indexItemCard;
        Do("click Continue");
        // The card in play draws no other on its way out: the next item square deals the next card.
        Assert.Equal((6, drawn), (data.cristauxCount, data.indexItemCard));
        // The crystal count changes at once, but its label is checked only after the 6.5 second
        // wait, while the effect plays first.
        Assert.True(GameObject.Find("LifeGainEffect").GetComponent<ParticleSystem>().isPlaying);
        Do("wait 6.5");
        Assert.Equal("6", Label("NbCristalText"));
        // An item square still brings a quiz card, and answering it and continuing gives the dice
        // back.
        Answer(true);
        Assert.Null(GameObject.Find("QuizCarte(Clone)"));
        Assert.True(data.playDice);
        Assert.NotNull(GameObject.Find("d6"));
    }

    [Fact]
    public void AnImmediateLossStopsAtZero()
    {
        Board();
        LandOnItem("perte_credits");
        Do("click Continue");
        // The score starts at 0, so a credit loss leaves it at 0 rather than below.
        Assert.Equal(0, data.score);
        Assert.NotNull(GameObject.Find("ScorePerteEffect"));
    }

    [Fact]
    public void AMoveIsCappedAtTheNextBossSquare()
    {
        Board();
        LandOnItem("avance");
        Do("click Continue", "wait 8.5");
        // Three squares from square 5 would pass the boss on 7: the ship stops there.
        Assert.Equal(7, Ship().currentPoint);
        Assert.Equal(Ship().path[7].position, Ship().transform.position);
        // Stopping on square 7 brings in the first boss and the player's ship tagged
        // Vaisseau_Player.
        Assert.NotNull(GameObject.Find("Boss1"));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Vaisseau_Player"));
    }

    [Fact]
    public void AConditionCardsSuccessComesAfterItsQuizCard()
    {
        Board();
        LandOnItem("condition_deplacement");
        // Continue on a condition card leads to a quiz card, whose answer decides the condition.
        Do("click Continue", "wait 2.1");
        Answer(true);
        Do("wait 8.5");
        // 100 for the answer in sector 1 and 100 of surprise; the three squares forward stop on the boss.
        Assert.Equal(200, data.score);
        Assert.Equal(7, Ship().currentPoint);
        Assert.NotNull(GameObject.Find("Boss1"));
    }

    [Fact]
    public void AConditionCardsFailComesAfterItsQuizCard()
    {
        Board();
        LandOnItem("condition_cristal");
        Do("click Continue", "wait 2.1");
        Answer(false);
        // Five crystals, minus one for the wrong answer and one for the failed condition, leaves
        // three.
        Assert.Equal(3, data.cristauxCount);
        Assert.True(data.playDice);
        // After a failed condition no further card comes and the turn goes back to the dice.
        Assert.False(data.playCard);
    }

    [Fact]
    public void AnAcceptedTradePaysAndGainsThenAQuizCardFollows()
    {
        Board();
        LandOnItem("marchand_credits");
        Do("click Accept");
        // The trade costs one crystal and pays 500 credits, shown as five digits on the Score
        // label.
        Assert.Equal(4, data.cristauxCount);
        Assert.Equal(500, data.score);
        Assert.Equal("CREDITS : 00500", GameObject.Find("Score").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("DealImage"));
        // The deal picture lasts about six seconds; then the item card goes and a quiz card takes
        // its place.
        Do("wait 6.1");
        Assert.Null(GameObject.Find("DealImage"));
        Assert.Null(GameObject.Find("ItemCard(Clone)"));
        Assert.NotNull(GameObject.Find("QuizCarte(Clone)"));
    }

    [Fact]
    public void ARefusedTradeChangesNothingAndAQuizCardFollows()
    {
        Board();
        LandOnItem("marchand_credits");
        Do("click Refus", "wait 0.1");
        // Five crystals and a zero score are the starting values, left unchanged by a refusal.
        Assert.Equal(5, data.cristauxCount);
        Assert.Equal(0, data.score);
        Assert.Null(GameObject.Find("ItemCard(Clone)"));
        Assert.NotNull(GameObject.Find("QuizCarte(Clone)"));
    }

    [Fact]
    public void ATradeThatCannotBePaidIsBlocked()
    {
        Board();
        LandOnItem("marchand_hack");
        // With a zero score this trade cannot be paid, so Accept is disabled and its label says
        // so.
        Assert.False(GameObject.Find("Accept").GetComponent<Button>().interactable);
        Assert.Equal("PAS ASSEZ DE CREDITS", Label("OkText"));
    }

    [Fact]
    public void ABossSquareShowsTheBossThreeCardsThenItsFireAndTheDice()
    {
        Board();
        // A six from square 2 would pass square 7, so the move stops on the first boss there.
        data.shipPosition = 2;
        Roll(6);
        Assert.Equal(7, Ship().currentPoint);
        Assert.NotNull(GameObject.Find("Boss1"));
        // The boss deals three quiz cards in a row, each answered right and followed by a pause
        // before the next.
        for (int card = 0; card < 3; card++)
        {
            Assert.NotNull(GameObject.Find("QuizCarte(Clone)"));
            Answer(true);
            Do("wait 2");
        }
        Assert.Null(GameObject.Find("QuizCarte(Clone)"));
        // Three right answers here total 900, 300 each.
        Assert.Equal(900, data.score);
        // After the third card the boss fires once and the dice come back.
        Assert.NotNull(GameObject.Find("BossFire1"));
        Assert.True(data.playDice);
        Assert.NotNull(GameObject.Find("d6"));
    }

    [Fact]
    public void PastSquare40TheGameIsWonAndASecretNameOpensItsBonus()
    {
        Board();
        // Marking all five boss phases as done lets the ship pass the later boss squares on its
        // way to the end.
        data.bossPhase1 = data.bossPhase2 = data.bossPhase3 = data.bossPhase4 = data.bossPhase5 = true;
        // From square 36 a six goes past square 40; the longer 8 second wait covers the end of the
        // game.
        data.shipPosition = 36;
        int ships = data.shipWin;
        Roll(6, 8f);
        // 500 for the end and 1000 for no wrong answer.
        Assert.Equal(1500, data.score);
        Assert.Equal("<sprite=18>", Label("Medaille"));
        Assert.NotNull(GameObject.Find("NewVaisseau"));
        // Winning lowers the saved ShipWin count by one and shows the new ship.
        Assert.Equal(ships - 1, EncryptedPlayerPrefs.GetInt("ShipWin"));
        Assert.NotNull(GameObject.Find("PanelInput"));
        // The name is saved in capitals as the first high score entry, with its score, under keys
        // starting with 0.
        Do("set HighScoreInput iddqd", "click ValiderNom");
        Assert.Equal("IDDQD", EncryptedPlayerPrefs.GetString("0HScoreName"));
        Assert.Equal(1500, EncryptedPlayerPrefs.GetInt("0HScore"));
        // This name brings up the bonus code, and about four seconds later the TitanEasterEgg
        // scene.
        Assert.NotNull(GameObject.Find("CodeBonus"));
        Do("wait 4.1");
        Assert.Equal("TitanEasterEgg", Scene);
    }

    [Fact]
    public void AtZeroCrystalsTheGameIsLost()
    {
        Board();
        // With one crystal left, the next wrong answer ends the game.
        data.cristauxCount = 1;
        Roll(2);
        Answer(false);
        // The medal drops to 0 and the lose screen loads.
        Assert.Equal(0, data.isMedal);
        Assert.Equal("Ecran_Loose", Scene);
    }

    [Fact]
    public void ThePauseMenuHidesTheCardAsksBeforeQuittingAndQuits()
    {
        Board();
        // Once the menu is closed, a click on the board throws the die again.
        Do("click Pause", "click Pause");
        Roll(2);
        Assert.True(data.playCard);
        // A card the player hid stays hidden while the menu opens and closes.
        Do("click HideCard", "click Pause");
        Assert.NotNull(GameObject.Find("MenuPause"));
        // Close, show the card again, then open: the menu must hide a card that was showing when
        // it opened.
        Do("click Pause", "click HideCard", "click Pause");
        Assert.NotNull(GameObject.Find("MenuPause"));
        Assert.Null(GameObject.Find("QuizCarte(Clone)/Carte"));
        // Exit replaces the pause menu with a confirmation prompt.
        Do("click Exit");
        Assert.NotNull(GameObject.Find("ConfirmeZone"));
        Assert.Null(GameObject.Find("MenuPause"));
        // Non and then Escape take the player back to the board with the card shown again.
        Do("click Non", "key Escape");
        Assert.Null(GameObject.Find("MenuPause"));
        Assert.NotNull(GameObject.Find("QuizCarte(Clone)/Carte"));
        Do("click Pause", "click Exit");
        // Confirming with Oui makes Execute return false, as Exit does on Greetings.
        Assert.False(player.Execute("click Oui"));
    }

    [Fact]
    public void RestartTakesTheSavedLevelsBackToTheOptions()
    {
        Board();
        Roll(2);
        // A wrong answer first, so the restart has a changed crystal count to put back.
        Answer(false);
        Do("click Pause", "click Recommencer");
        Assert.Equal("Options", Scene);
        // The crystals go back to the saved LifeLevel and the ship to square 0.
        Assert.Equal(EncryptedPlayerPrefs.GetInt("LifeLevel"), data.cristauxCount);
        Assert.Equal(0, data.shipPosition);
    }

    [Fact]
    public void TheTutorialAndTheHideButtonHideAndShowTheCard()
    {
        Board();
        // The tutorial panel is open when the board starts and closes on the first roll.
        Assert.NotNull(GameObject.Find("PanelTuto"));
        Roll(2);
        Assert.Null(GameObject.Find("PanelTuto"));
        Do("click HideCard");
        Assert.Null(GameObject.Find("QuizCarte(Clone)"));
        Do("click HideCard");
        Assert.NotNull(GameObject.Find("QuizCarte(Clone)"));
        // Opening the tutorial hides the card, and closing it brings the card back.
        Do("click Tuto");
        Assert.NotNull(GameObject.Find("PanelTuto"));
        Assert.Null(GameObject.Find("QuizCarte(Clone)"));
        Do("click Tuto");
        Assert.Null(GameObject.Find("PanelTuto"));
        Assert.NotNull(GameObject.Find("QuizCarte(Clone)"));
    }

    [Fact]
    public void TheRadioPlaysItsTracksInPlaceOfTheMusicWithAScrollingTitle()
    {
        Board();
        Do("click RadioOn");
        RadioController radio = GameObject.Find("Radio").GetComponent<RadioController>();
        AudioSource source = radio.GetComponent<AudioSource>();
        Assert.True(data.onAir);
        Assert.Equal(radio.listClips[0].name, Label("TitreMusique"));
        Assert.True(source.isPlaying);
        // While the radio plays, the SoundManager's music stops and the ship's sound is muted.
        Assert.False(GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, radio.shipSound.volume);
        Do("click NextMusic");
        Assert.Equal(radio.listClips[1].name, Label("TitreMusique"));
        // Two steps back from track 1 wrap round to the last track.
        Do("click PrevMusic", "click PrevMusic");
        Assert.Equal(radio.listClips[radio.listClips.Length - 1].name, Label("TitreMusique"));
        float volume = source.volume;
        Do("click VolumeDown");
        // Each VolumeDown lowers the volume by 0.1, compared to three decimals.
        Assert.Equal(volume - 0.1f, source.volume, 3);
        // The title scrolls left, so its x is smaller half a second later.
        float x = radio.title.transform.position.x;
        Do("wait 0.5");
        Assert.True(radio.title.transform.position.x < x);
        // Turning the radio off removes it and gives the music back.
        Do("click RadioOff");
        Assert.Null(GameObject.Find("Radio"));
        Assert.False(data.onAir);
        Assert.True(GameObject.Find("SoundManager").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ThePlaylistPlaysNamesPausesAndFollowsItsVolume()
    {
        Board();
        Do("wait 1");
        RandomPlaylist playlist = GameObject.Find("PlaylistManager").GetComponent<RandomPlaylist>();
        Assert.True(playlist.source.isPlaying);
        Assert.Contains(Label("NowPlaying"), playlist.clips.Select(clip => clip.name));
        Do("click PauseMusic");
        Assert.False(playlist.source.isPlaying);
        // Unpausing and then skipping restarts playback with the track timer near zero.
        Do("click PauseMusic", "click NextSong");
        Assert.True(playlist.source.isPlaying);
        Assert.True(playlist.timer < 0.1f);
        // The VolumeMusique slider sets the playlist's volume directly.
        Do("set VolumeMusique 0.3");
        Assert.Equal(0.3f, playlist.source.volume, 3);
    }

    [Fact]
    public void TheSoundOptionsSaveBothVolumes()
    {
        Board();
        // Opening the sound options closes the pause menu, and RetourSon opens it again.
        Do("click Pause", "click OptionsSon");
        Assert.Null(GameObject.Find("MenuPause"));
        Do("set Slider Volume 0.4", "set Slider VolumeFX 0.7", "click RetourSon");
        // Both sliders are saved on return, and the music volume also goes to the playlist's
        // source.
        Assert.Equal(0.4f, EncryptedPlayerPrefs.GetFloat("Volume"), 3);
        Assert.Equal(0.7f, EncryptedPlayerPrefs.GetFloat("VolumeFX"), 3);
        Assert.Equal(0.4f, GameObject.Find("PlaylistManager").GetComponent<AudioSource>().volume, 3);
        Assert.NotNull(GameObject.Find("MenuPause"));
        Assert.Null(GameObject.Find("SoundOptions"));
    }

    [Fact]
    public void TheCameraLooksFreelyEasesBackAndTheSpotFollowsTheShip()
    {
        Board();
        Transform camera = Camera.main.transform;
        Vector3 rest = camera.forward;
        // The right mouse button held while the mouse moves turns the camera; once the axis is
        // back to zero it eases back over two seconds.
        Do("axis Mouse X 5", "key Mouse1", "axis Mouse X 0");
        Assert.True(Vector3.Angle(rest, camera.forward) > 5f);
        Do("wait 2");
        Assert.True(Vector3.Angle(rest, camera.forward) < 0.1f);
        Transform spot = GameObject.Find("SpotShip").transform;
        // The spot light points at the ship within a tenth of a degree.
        Assert.True(Vector3.Angle(spot.forward, Ship().transform.position - spot.position) < 0.1f);
        float brightness = GameObject.Find("Soleil").GetComponent<LensFlare>().brightness;
        // The sun's flare brightness sits in this range for the starting camera.
        Assert.InRange(brightness, 0.89f, 0.95f);
    }

    [Fact]
    public void TheBoardDieShakesAThrownDieRespawnsAndSoundsOnTheBoard()
    {
        Board();
        Transform d6 = GameObject.Find("d6").transform;
        Quaternion before = d6.rotation;
        Do("wait 0.1");
        // The idle board die turns, so its rotation changes within a tenth of a second.
        Assert.NotEqual(before, d6.rotation);
        Do("click", "wait 0.5");
        Transform die = GameObject.Find("Dé(Clone)").transform;
        Vector3 spawn = GameObject.Find("spawnPoint").transform.position;
        // Half a second after the throw the die is more than a unit from its spawn point.
        Assert.True(Vector3.Distance(die.position, spawn) > 1f);
        // Touching the Respawn object brings the die back near the spawn point.
        Do("touch Dé(Clone) Respawn");
        Assert.True(Vector3.Distance(die.position, spawn) < 0.5f);
        Do("touch Dé(Clone) Planche");
        SoundManager soundmanager = GameObject.Find("Soundmanager").GetComponent<SoundManager>();
        // Touching the board plays the dice sound on the effects source.
        Assert.Same(soundmanager.diceSound, soundmanager.efxSource.clip);
        Assert.True(soundmanager.efxSource.isPlaying);
    }
}
