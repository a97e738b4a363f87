// Tests of the end screens, Greetings, the three bonus scenes and the components that no scene needs, through the example's scenes.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>
/// Each test opens one scene through Open, so the values set in its before callback are what that
/// scene reads.
/// </summary>
public class EndTests
{
    /// <summary>
    /// Starts the player past Startup, lets before set what a game would have left, then loads scene.
    /// </summary>
    static Player Open(string scene, Action<DataController> before = null)
    {
        // Each call starts a new Player, so a test that calls Open twice starts over.
        Player player = new Player(new StringWriter(), null);
        player.Start();
        // A 0.04 second wait lets Startup run so Data can be read before the callback.
        player.Execute("wait 0.04");
        // When before is null, the scene opens with the values Startup left.
        before?.Invoke(Data);
        player.Execute("load " + scene);
        return player;
    }

    /// <summary>
    /// Runs frames until done holds, for at most seconds.
    /// </summary>
    static void Until(Player player, Func<bool> done, float seconds)
    {
        // At 0.02 seconds a frame, 0.4 seconds allows at most 20 frames; the loop stops once done
        // holds, and the assert fails if it never does.
        for (int frame = 0; frame < seconds / 0.02f && !done(); frame++)
        {
            player.Execute("wait 0.02");
        }
        Assert.True(done());
    }

    static string[] Rows(string table)
    {
        // A high-score table is one string with <br> between rows; empty entries are dropped, so a
        // trailing break adds no row.
        return table.Split("<br>", StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void WinScreensShowTheShipScoresAndTopTenThenOpenGreetings()
    {
        // The callback sets the ship, the score and medal values 1, 2 and 3 for the top three
        // saved entries.
        Player player = Open("Ecran_Win", data =>
        {
            data.nameShip = "Tardis_Player";
            data.score = 420;
            EncryptedPlayerPrefs.SetInt("0HMedalScore", 1);
            EncryptedPlayerPrefs.SetInt("1HMedalScore", 2);
            EncryptedPlayerPrefs.SetInt("2HMedalScore", 3);
        });
        AudioSource voice = Get<AudioSource>("EcranWin");
        // The ship's name picks both the win picture and the voice clip.
        Assert.Equal(("ImgWin/Tardis_Player", "ClipWin/Tardis_Player", true), (Get<Image>("Fade").sprite.name, voice.clip.name, voice.isPlaying));
        Assert.Null(GameObject.Find("TouchScreen"));
        // The touch-screen prompt only shows after three seconds.
        player.Execute("wait 3.1");
        Assert.NotNull(GameObject.Find("TouchScreen"));

        Image overlay = Get<Image>("FadeOverlay");
        Assert.Equal(0f, overlay.color.a);
        // A key starts the fade; after its first frame the overlay alpha is a few percent.
        player.Execute("key");
        Assert.InRange(overlay.color.a, 0.01f, 0.05f);
        player.Execute("wait 0.9");
        // Near one second the overlay is almost opaque but the scene has not changed; the next 0.2
        // seconds load WinScene2.
        Assert.Equal(("Ecran_Win", true), (Scene, overlay.color.a > 0.9f));
        player.Execute("wait 0.2");
        Assert.Equal("WinScene2", Scene);

        // The score is padded to six digits: 420 gives 000420.
        Assert.Equal("CREDITS : 000420", Get<TextMeshProUGUI>("Score").text);
        string[] rows = Rows(Get<TextMeshProUGUI>("HSCORE").text);
        Assert.Equal(10, rows.Length);
        // Each row places score, name and medal at fixed percent positions; medal values 1, 2 and
        // 3 become sprites 16, 17 and 18, and a row without one ends at the name.
        Assert.Equal("<pos=5%>001000<pos=25%>SPACE RACE QUIZ<pos=90%><sprite=16>", rows[0]);
        Assert.EndsWith("<sprite=17>", rows[1]);
        Assert.EndsWith("<sprite=18>", rows[2]);
        Assert.EndsWith("SPACE RACE QUIZ", rows[3]);

        Assert.Null(GameObject.Find("StringRay"));
        Transform ship = GameObject.Find("Tardis").transform;
        // The ship spins about z at about 30 degrees a second and keeps y at zero.
        float turn = ship.eulerAngles.z;
        player.Execute("wait 1");
        Assert.InRange(ship.eulerAngles.z - turn, 29.5f, 30.5f);
        Assert.Equal(0f, ship.eulerAngles.y);
        player.Execute("key");
        Assert.Equal("Greetings", Scene);
    }

    [Fact]
    public void LoseScreensShowTheShipDriftingThenOpenGreetings()
    {
        // No ship name is set here, and the StringRay_Player picture and clip are chosen.
        Player player = Open("Ecran_Loose", data => data.score = 4210);
        AudioSource voice = Get<AudioSource>("EcranLoose");
        Assert.Equal(("ImgLoose/StringRay_Player", "ClipLoose/StringRay_Player"), (Get<Image>("Fade").sprite.name, voice.clip.name));
        // A key and just over a second of fade open LooseScene2.
        player.Execute("key");
        player.Execute("wait 1.1");
        Assert.Equal("LooseScene2", Scene);

        // 4210 is padded to 004210.
        Assert.Equal("CREDITS : 004210", Get<TextMeshProUGUI>("Score").text);
        string[] rows = Rows(Get<TextMeshProUGUI>("HSCORE").text);
        Assert.Equal(10, rows.Length);
        // No medals are saved, so every row ends at the name.
        Assert.All(rows, row => Assert.Equal("<pos=5%>001000<pos=25%>SPACE RACE QUIZ", row));

        Transform spawn = GameObject.Find("SpawnShipLoose").transform;
        Assert.Equal("StringRay_Player(Clone)", spawn.GetChild(0).name);
        float z = spawn.GetChild(0).position.z;
        player.Execute("wait 1");
        // The lost ship drifts along z by about one unit a second.
        Assert.InRange(spawn.GetChild(0).position.z - z, 0.99f, 1.01f);
        Assert.Null(GameObject.Find("TouchScreen"));
        player.Execute("wait 2.5");
        Assert.NotNull(GameObject.Find("TouchScreen"));
        player.Execute("key");
        Assert.Equal("Greetings", Scene);
    }

    [Fact]
    public void GreetingsScrollsAndWrapsAndItsButtonsQuitRestartOrGoToTheMenu()
    {
        // The saved levels set here are what Recommencer reads back.
        Player player = Open("Greetings", data =>
        {
            data.score = 900;
            EncryptedPlayerPrefs.SetInt("LifeLevel", 3);
            EncryptedPlayerPrefs.SetInt("HackLevel", 1);
            EncryptedPlayerPrefs.SetInt("TimeLevel", 2);
        });
        Transform greetings = GameObject.Find("Greetings").transform;
        // The credits start at y -600 and climb about 20 units a second.
        Assert.Equal(-600f, greetings.position.y);
        player.Execute("wait 1");
        Assert.InRange(greetings.position.y, -580.5f, -579.5f);
        // After 110 more seconds they have wrapped back near the start.
        player.Execute("wait 110");
        Assert.InRange(greetings.position.y, -600f, -570f);

        // Exit quits, so Execute returns false.
        Assert.False(player.Execute("click Exit"));
        player.Execute("click Recommencer");
        DataController data = Data;
        // The restart takes the saved levels: three crystals, one hint, 46 seconds to answer and a
        // zero score.
        Assert.Equal(("Options", 3, 1, 46, 0), (Scene, data.cristauxCount, data.hackNb, data.timeAnswer, data.score));

        // A second run with difficulty 1, a stopped clock and no saved crystal or hint level.
        player = Open("Greetings", next =>
        {
            next.difficulty = 1;
            // A timeScale of 0 shows that going to the menu sets it back to 1.
            Time.timeScale = 0;
            PlayerPrefs.DeleteKey("LifeLevel");
            PlayerPrefs.DeleteKey("HackLevel");
        });
        player.Execute("wait 0.1");
        player.Execute("click Menu");
        // With those levels deleted, the menu gets 4 crystals and 2 hints under difficulty 1.
        Assert.Equal(("Menu", 4, 2, 1f), (Scene, Data.cristauxCount, Data.hackNb, Time.timeScale));
    }

    [Fact]
    public void ShooterScoresEachRowAndTheWaveStepsTurnsAndSpeedsUp()
    {
        Player player = Open("TitanEasterEgg");
        // The wave only appears once Jouer is clicked.
        Assert.Null(GameObject.Find("Wave"));
        player.Execute("click Jouer");
        Assert.Equal((null, null), (GameObject.Find("Jouer"), GameObject.Find("Intro")));
        player.Execute("wait 0.02");
        Wave wave = Get<Wave>("Wave");
        Manager manager = Get<Manager>("Manager");
        // A wave starts with 30 aliens, six columns by five rows, stepping every 0.4 seconds.
        Assert.Equal((30, 0.4f), (wave.remainingAliens, wave.waveSpeed));

        // Row 1 is worth 150, rows 2 and 3 100, row 4 50 and row 5 20; one of each totals 420.
        int[] scores = { 150, 100, 100, 50, 20 };
        for (int row = 1; row <= 5; row++)
        {
            int before = manager.score;
            // Each key fires a bullet, which the touch then lands on the first alien of the row.
            player.Execute("key");
            player.Execute("touch Bullet(Clone) Alien1-row:" + row);
            Assert.Equal(before + scores[row - 1], manager.score);
            Assert.Null(GameObject.Find("Alien1-row:" + row));
        }
        Assert.Equal(25, wave.remainingAliens);
        player.Execute("wait 0.5");
        // Five kills bring the step time down from 0.4 to 0.3 seconds.
        Assert.Equal(("00420", 0.3f), (Get<TextMeshProUGUI>("Score").text, wave.waveSpeed));

        SpriteRenderer alien = Get<SpriteRenderer>("Alien2-row:1");
        string sprite = alien.sprite.name;
        float x = wave.transform.position.x;
        // Each step moves the wave one unit and switches the aliens' sprite.
        Until(player, () => wave.transform.position.x != x, 0.4f);
        Assert.Equal(x + 1, wave.transform.position.x);
        Assert.NotEqual(sprite, alien.sprite.name);

        float y = wave.transform.position.y;
        // Reaching the right bumper turns the wave left and drops it one unit.
        player.Execute("touch BumperRight Alien6-row:1");
        Assert.Equal((false, y - 1), (wave.walkRight, wave.transform.position.y));
        x = wave.transform.position.x;
        Until(player, () => wave.transform.position.x != x, 0.4f);
        Assert.Equal(x - 1, wave.transform.position.x);
    }

    [Fact]
    public void PlayerShipMovesAndFiresOneBulletAtATime()
    {
        Player player = Open("TitanEasterEgg");
        player.Execute("click Jouer");
        // A full right axis held for one second moves the ship about five units.
        player.Execute("axis Horizontal 1");
        player.Execute("wait 1");
        player.Execute("axis Horizontal 0");
        Transform ship = GameObject.Find("Player").transform;
        Assert.InRange(ship.position.x, 4.8f, 5.2f);

        // A second key while a bullet is in flight fires nothing.
        player.Execute("key");
        player.Execute("key");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BulletController>());
        Transform bullet = GameObject.Find("Bullet(Clone)").transform;
        player.Execute("wait 0.1");
        Assert.True(bullet.position.y > ship.position.y);
        // The bullet is gone within a second, and then a new one can be fired.
        player.Execute("wait 1");
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<BulletController>());
        player.Execute("key");
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BulletController>());
    }

    [Fact]
    public void AnAlienShotOnThePlayerEndsOnTheLosePanelAndContinueOpensSceneToLoad()
    {
        Player player = Open("TitanEasterEgg", data => data.sceneToLoad = "Ecran_Loose");
        player.Execute("click Jouer");
        // An enemy bullet can take a while to come, so up to 25 seconds are allowed.
        Until(player, () => GameObject.Find("BulletEnemy(Clone)") != null, 25);
        player.Execute("touch BulletEnemy(Clone) Player");
        Assert.NotNull(GameObject.Find("EndLoose"));
        Assert.NotNull(GameObject.Find("ShipExplosion(Clone)"));
        // The hit removes the wave and the ship and shows only the lose panel.
        Assert.Equal((null, null, null), (GameObject.Find("EndWin"), GameObject.Find("Wave"), GameObject.Find("Player")));
        // Continue opens the scene named in sceneToLoad.
        player.Execute("click Continue");
        Assert.Equal("Ecran_Loose", Scene);
    }

    [Fact]
    public void TheBigShipIsWorth500AndAClearedWaveEndsOnTheWinPanel()
    {
        Player player = Open("TitanEasterEgg");
        player.Execute("click Jouer");
        Manager manager = Get<Manager>("Manager");
        // Up to 26 seconds are allowed for the big ship to appear.
        Until(player, () => GameObject.Find("BigShip(Clone)") != null, 26);
        player.Execute("key");
        player.Execute("touch Bullet(Clone) BigShip(Clone)");
        Assert.Equal(500, manager.score);
        Assert.Null(GameObject.Find("BigShip(Clone)"));

        for (int row = 1; row <= 5; row++)
        {
            for (int column = 1; column <= 6; column++)
            {
                player.Execute("key");
                player.Execute("touch Bullet(Clone) Alien" + column + "-row:" + row);
            }
        }
        // Six columns of rows worth 420 add 2520 to the 500 from the big ship.
        Assert.Equal(500 + 6 * 420, manager.score);
        // The win panel comes within a second of the last kill.
        Until(player, () => GameObject.Find("EndWin") != null, 1);
        Assert.NotNull(GameObject.Find("Continue"));
        Assert.Equal((null, null), (GameObject.Find("EndLoose"), GameObject.Find("Wave")));
    }

    [Fact]
    public void TheVideoBonusOpensSceneToLoadAtItsEnd()
    {
        Player player = Open("WillowEasterEgg", data => data.sceneToLoad = "Ecran_Win");
        // At 7.8 seconds the video scene is still open; by 8.2 it has given way to sceneToLoad.
        player.Execute("wait 7.8");
        Assert.Equal("WillowEasterEgg", Scene);
        player.Execute("wait 0.4");
        Assert.Equal("Ecran_Win", Scene);
    }

    [Fact]
    public void TheDemoScrollsAndTypesLettersPushesTheBallBackAndLeavesOnAKey()
    {
        Player player = Open("DemoEasterEgg", data => data.sceneToLoad = "Ecran_Loose");
        Rigidbody ball = Get<Rigidbody>("Ball");
        player.Execute("wait 0.1");
        float left = ball.velocity.x;
        Assert.True(left < 0);
        // Touching the left wall sets forceBounce to -4 and raises the ball's x speed; the right
        // wall sets 4 and lowers it.
        player.Execute("touch Ball WallLeft");
        player.Execute("wait 0.1");
        Assert.Equal((-4f, true), (Data.forceBounce, ball.velocity.x > left));
        float back = ball.velocity.x;
        player.Execute("touch Ball WallRight");
        player.Execute("wait 0.1");
        Assert.Equal((4f, true), (Data.forceBounce, ball.velocity.x < back));
        // The cube has moved to negative x and the light away from 0.
        Assert.Equal((true, true), (GameObject.Find("Cube").transform.position.x < 0, GameObject.Find("PointLight").transform.position.x != 0));
        // The paddle follows the mouse's x position.
        player.Execute("mouse 0 300");
        player.Execute("wait 0.1");
        float paddle = GameObject.Find("Raquette").transform.position.x;
        player.Execute("mouse 800 300");
        player.Execute("wait 0.1");
        Assert.True(GameObject.Find("Raquette").transform.position.x > paddle);

        // A letter appears within 1.5 seconds, with an upside-down copy, both showing b.
        Until(player, () => GameObject.Find("Letter(Clone)") != null, 1.5f);
        Assert.Equal("b", Get<SpriteRenderer>("Letter(Clone)").sprite.name);
        Assert.Equal("b", Get<SpriteRenderer>("LetterUpSide(Clone)").sprite.name);
        player.Execute("wait 0.2");
        // After 0.2 seconds the letter has moved below x 9.
        Assert.True(GameObject.Find("Letter(Clone)").transform.position.x < 9);
        Transform typed = GameObject.Find("LetterTyped(Clone)").transform;
        // The first typed letter is s, placed at (-1.5, -2.6).
        Assert.Equal(("s", -1.5, -2.6), (typed.GetComponent<SpriteRenderer>().sprite.name, Math.Round(typed.position.x, 3), Math.Round(typed.position.y, 3)));

        player.Execute("key");
        Assert.Equal("Ecran_Loose", Scene);
    }

    [Fact]
    public void CardDisplaysFillTheirTextsAndPicture()
    {
        // A scene is opened only so the new components get a frame to run.
        Player player = Open("Greetings");
        CardItem item = ScriptableObject.CreateInstance<CardItem>();
        item.name = "Bouclier";
        item.description = "Garde un cristal";
        item.itemImage = new Sprite();
        CardItemVar itemVar = ScriptableObject.CreateInstance<CardItemVar>();
        itemVar.name = "Marchand";
        itemVar.description = "Echange un hack";
        itemVar.itemImage = new Sprite();

        CardItemDisplay display = new GameObject("Card").AddComponent<CardItemDisplay>();
        display.cardItem = item;
        display.nameText = new GameObject("Name").AddComponent<TextMeshProUGUI>();
        display.descriptionText = new GameObject("Description").AddComponent<TextMeshProUGUI>();
        display.artworkItem = new GameObject("Artwork").AddComponent<Image>();
        CardItemDisplayVar displayVar = new GameObject("CardVar").AddComponent<CardItemDisplayVar>();
        displayVar.cardItem = itemVar;
        displayVar.nameText = new GameObject("NameVar").AddComponent<TextMeshProUGUI>();
        displayVar.descriptionText = new GameObject("DescriptionVar").AddComponent<TextMeshProUGUI>();
        displayVar.artworkItem = new GameObject("ArtworkVar").AddComponent<Image>();
        // One frame lets both displays copy their card's name, description and picture into their
        // fields.
        player.Execute("wait 0.02");

        Assert.Equal(("Bouclier", "Garde un cristal", item.itemImage), (display.nameText.text, display.descriptionText.text, display.artworkItem.sprite));
        Assert.Equal(("Marchand", "Echange un hack", itemVar.itemImage), (displayVar.nameText.text, displayVar.descriptionText.text, displayVar.artworkItem.sprite));
    }

    [Fact]
    public void FindChildByRecursiveTriesTheDirectChildFirstThenEachSubtree()
    {
        Transform root = new GameObject("Root").transform;
        Transform branch = new GameObject("Branch").transform;
        branch.SetParent(root);
        Transform deep = new GameObject("Twin").transform;
        deep.SetParent(branch);
        Transform leaf = new GameObject("Leaf").transform;
        leaf.SetParent(deep);
        Transform direct = new GameObject("Twin").transform;
        direct.SetParent(root);

        // The direct child named Twin wins over the deeper Twin under Branch.
        Assert.Same(direct, root.FindChildByRecursive("Twin"));
        // Leaf is found two levels down, through Branch and Twin.
        Assert.Same(leaf, root.FindChildByRecursive("Leaf"));
        // The root itself is not searched, so its own name gives null.
        Assert.Null(root.FindChildByRecursive("Root"));
    }

    [Fact]
    public void TheWheelTurnsUnderTheArrowsAndShowsItsMotionAmount()
    {
        Player player = Open("Greetings");
        GameObject wheel = new GameObject("Wheel");
        Rigidbody body = wheel.AddComponent<Rigidbody>();
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 10;
        controller.motionVectorRenderer = new GameObject("MotionVectors").AddComponent<MeshRenderer>();
        controller.motionVectorRenderer.sharedMaterial = new Material { name = "MotionVectors" };
        // Reading material gives the renderer's own material, which is then read for
        // _MotionAmount.
        Material material = controller.motionVectorRenderer.material;

        // Holding the up arrow spins the wheel negatively about x.
        EngineHost.HoldKey(KeyCode.UpArrow, true);
        player.Execute("wait 0.5");
        Assert.True(body.angularVelocity.x < -4);
        // _MotionAmount is the negated x spin divided by 100: -5 radians a second gives 0.05.
        Assert.Equal(-body.angularVelocity.x / 100, material.GetFloat("_MotionAmount"), 5);
        controller.acceleration = 1000;
        player.Execute("wait 0.5");
        Assert.True(body.angularVelocity.magnitude > 50);
        // At high speed the amount stops at 0.25.
        Assert.Equal(0.25f, material.GetFloat("_MotionAmount"));
        EngineHost.HoldKey(KeyCode.UpArrow, false);
        EngineHost.HoldKey(KeyCode.DownArrow, true);
        player.Execute("wait 1");
        // With the down arrow held it reaches -0.25, the other bound.
        Assert.Equal(-0.25f, material.GetFloat("_MotionAmount"));
    }
}
