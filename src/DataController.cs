/*
 * Holds game-wide state in one object that survives scene changes, and other components find it by
 * name and read or write its public fields directly. Start makes it persistent, loads and shuffles
 * the questions, applies saved display settings, seeds default high scores and levels in
 * EncryptedPlayerPrefs, then loads the title scene. Initialisation resets per-game fields before
 * each game and reloads questions only when few remain. AddScore keeps a ten-slot, descending
 * high-score table in preferences.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataController : MonoBehaviour
{
    // gérer les données du jeu 

    public RoundData allRoundData;
    public ItemData allItemData;
    public int cartesNb = 0;
    public int cartesItemNb = 0;
    private string pathCardItem = "CarteItem";
    public int timeAnswer;
    public int timerRep;
    public bool countdown;
    public bool timeOut;
    public int cristauxCount = 5;
    public float masterVolume;
    public bool onAir = false;
    public int score = 0;
    public int diceValue = 0;
    public int hackNb = 3;
    public bool playDice = true;
    public bool moveSpaceship = false;
    public int shipPosition = 0;
    public bool playCard = false;
    public bool lanceMoi = false;
    public bool playHack = false;
    public bool boss = false;
    public bool onlyGoodRep = true;
    public bool isEndWin = false;
    public bool isEndLose = false;
    public string localisation = "fr";
    public int pointsEndGame = 500;
    public int indexCard = 0;
    public int indexItemCard = 0;
    public int pointsMedium = 100;
    public int pointsDiff = 200;
    public int idCard = 0;
    public int correctRep = 0;
    public bool bossfire = false;
    public int pointsSector1;
    public int pointsSector2;
    public int pointsSector3;
    public int pointsSector4;
    public int pointsSector5;
    public bool bossPhase1 = false, bossPhase2 = false, bossPhase3 = false, bossPhase4 = false, bossPhase5 = false;
    public bool isBossPhase = false;
    public bool onBossCase;
    public bool testBoss = false;
    public bool itemPhase=false;
    public int currentCardItem = 0;
    /// <summary>
    /// Ten ascending values from 5 to 37, filled in Start.
    /// </summary>
    public int[] itemCases = new int[10];
    public bool isItemPhase = false;
    public bool onItemCase=false;
    public bool testItem = false;
    public CardItem[] playerItemData;
    public bool isBossEffect = false;
    public int bossTime = 2;
    public bool isfaceItem = false, isfaceItemdone = false, isItemfaceok = false;
    public bool isface = false, isfacedone = false, ishackfaceok = false;
    public int difficulty;
    public int LifeLevel;
    public int HackLevel;
    public int TimeLevel;
    public System.Collections.ArrayList casesPlateau = new System.Collections.ArrayList();
    public bool isDemo=false;
    public string nameShip = "StringRay_Player";
    public int isMedal=3;
    public string scoreText;
    public bool endGame = false;
    public bool ismeteor = false;
    public bool meteorHit = false;
    public int nbAnsSupp;
    public int shipWin;
    public int nameChoiceShip=0;
    public int moveShipItem = 0;

    void Start()
    {
        // Must happen before the scene load at the end of Start, so this object and the data it
        // loaded carry into the title scene.
        DontDestroyOnLoad(this.gameObject);
        LoadGameData();

        string[] resSplit;
        // The saved resolution is text of the form width,height; for example 1280,720 gives 1280
        // by 720. With nothing saved, 1024 by 768 is used.
        if (PlayerPrefs.HasKey("ResolutionPreference"))
        {
            resSplit = EncryptedPlayerPrefs.GetString("ResolutionPreference").Split(new char[] { ',' });
        }
        else
        {
            resSplit = new string[] { "1024", "768" };
        }

        if (PlayerPrefs.HasKey("FullscreenPreference"))
        {
            // Stored as an int; Convert.ToBoolean maps 0 to false and any other value to true.
            Screen.fullScreen = System.Convert.ToBoolean(EncryptedPlayerPrefs.GetInt("FullscreenPreference"));
        }
        else
        {
            Screen.fullScreen = true;
        }

        Screen.SetResolution(System.Convert.ToInt32(resSplit[0]), System.Convert.ToInt32(resSplit[1]), Screen.fullScreen);

        pointsSector1 = 100;
        pointsSector2 = 150;
        pointsSector3 = 200;
        pointsSector4 = 250;
        pointsSector5 = 300;

        // Seeds all ten high-score slots with 1000 points when slot 1 or the reset marker is
        // missing. It then writes the marker so later launches skip this.
        if (!PlayerPrefs.HasKey("1HScore") || !PlayerPrefs.HasKey("reset"))
        {
            for (int i = 0; i < 10; i++)
            {
                EncryptedPlayerPrefs.SetInt(i + "HScore", 1000);
                EncryptedPlayerPrefs.SetString(i + "HScoreName", "SPACE RACE QUIZ");
                EncryptedPlayerPrefs.SetInt(i + "HLevelScore", 0);
                EncryptedPlayerPrefs.SetInt(i + "HMedalScore", 0);
            }

            EncryptedPlayerPrefs.SetInt("reset", 1);
        }

        // Initialisation reads this saved value back into encours; it defaults to 0.
        if (PlayerPrefs.HasKey("Plateau"))
        {
            encours = EncryptedPlayerPrefs.GetInt("Plateau");
        }
        else
        {
            encours = 0;
            EncryptedPlayerPrefs.SetInt("Plateau", encours);
        }

        if (!PlayerPrefs.HasKey("nameChoiceShip"))
        {
            nameChoiceShip = 0;
        }
        else
        {
            nameChoiceShip = EncryptedPlayerPrefs.GetInt("nameChoiceShip");
        }

        if (PlayerPrefs.HasKey("LifeLevel"))
        {
            this.LifeLevel = EncryptedPlayerPrefs.GetInt("LifeLevel");
        }
        else
        {
            this.LifeLevel = 5;
            EncryptedPlayerPrefs.SetInt("LifeLevel", 5);
        }

        if (PlayerPrefs.HasKey("HackLevel"))
        {
            // hackNb, the per-game value, starts equal to the saved level.
            this.HackLevel = hackNb = EncryptedPlayerPrefs.GetInt("HackLevel");
        }
        else
        {
            this.HackLevel = hackNb = 3;
            EncryptedPlayerPrefs.SetInt("HackLevel", 3);
        }

        if (PlayerPrefs.HasKey("TimeLevel"))
        {
            this.TimeLevel = EncryptedPlayerPrefs.GetInt("TimeLevel");
        }
        else
        {
            this.TimeLevel = 6;
            EncryptedPlayerPrefs.SetInt("TimeLevel", 6);            
        }

        // newShip records that this step already ran. With no ShipWin saved, shipWin starts at 12;
        // an existing ShipWin gets 3 added once (10 becomes 13) and the ship choice resets to 0. A
        // larger shipWin means fewer selectable ships in ChoiceShip, where maxShip is the ship
        // count minus shipWin.
        if (PlayerPrefs.HasKey("newShip"))
        {
            this.shipWin = EncryptedPlayerPrefs.GetInt("ShipWin");
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("newShip", 1);
            if (PlayerPrefs.HasKey("ShipWin"))
            {
                this.shipWin = EncryptedPlayerPrefs.GetInt("ShipWin")+3;
                EncryptedPlayerPrefs.SetInt("ShipWin", shipWin);
                this.nameChoiceShip = 0;
            }
            else
            {
                EncryptedPlayerPrefs.SetInt("ShipWin", 12);
                this.shipWin = 12;
            }
        }

        itemCases[0] = 5;
        itemCases[1] = 11;
        itemCases[2] = 14;
        itemCases[3] = 18;
        itemCases[4] = 20;
        itemCases[5] = 25;
        itemCases[6] = 29;
        itemCases[7] = 33;
        itemCases[8] = 35;
        itemCases[9] = 37;

        cristauxCount = 5;
        meteorHit = false;
        // Runs only after every preference above is loaded or seeded.
        SceneManager.LoadScene("Intro_EcranTitre");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    public RoundData getCurrentRoundData()
    {
        return allRoundData;
    }

    public ItemData getCurrentItemData()
    {
        return allItemData;
    }

    private void LoadVolume()
    {
        // Falls back to full volume 1 when nothing is saved.
        if (PlayerPrefs.HasKey("Volume"))
        {
            masterVolume = EncryptedPlayerPrefs.GetFloat("Volume");
        }
        else
        {
            masterVolume = 1;
        }
    }

    private void SaveVolume()
    {
        EncryptedPlayerPrefs.SetFloat("Volume", masterVolume);
    }

    /// <summary>
    /// Set by LoadGameData from localisation. Only the exact value en selects the English file;
    /// every other value selects the French one.
    /// </summary>
    private string gameDataFilename = "";
    public void LoadGameData()
    {
        if (localisation == "en")
        {
            gameDataFilename = "spacerace_data_EN";
        }
        else
        {
            gameDataFilename = "spacerace_data_FR";
        }

        // Resources.Load returns null for a missing asset. That leads to the error branch and
        // leaves the previous questions in place.
        TextAsset dataAsset = Resources.Load(gameDataFilename) as TextAsset;

        if (dataAsset != null)
        {
            QuestionData[] loadedData = JsonHelper.getJsonArray<QuestionData>(dataAsset.ToString());
            // cartesNb holds the question count, which Initialisation compares with indexCard.
            cartesNb = loadedData.Length;

            for (int j = 0; j < loadedData.Length; j++)
            {
                AnswerData[] tmpReponse = loadedData[j].reponses;
                // Fisher–Yates shuffle of each question's answers. Random.Range with int arguments
                // excludes the upper bound, so rnd lies between m and Length-1 and every order is
                // equally likely.
                for (int m = 0; m < tmpReponse.Length; m++)
                {
                    int rnd = 0;
                    AnswerData tmp = tmpReponse[m];
                    rnd = Random.Range(m, tmpReponse.Length);
                    tmpReponse[m] = tmpReponse[rnd];
                    tmpReponse[rnd] = tmp;
                }
            }

            // The same shuffle applied to the question order, so each load gives a new sequence.
            for (int t = 0; t < loadedData.Length; t++)
            {
                QuestionData tmp = loadedData[t];
                int ind = Random.Range(t, loadedData.Length);
                loadedData[t] = loadedData[ind];
                loadedData[ind] = tmp;
            }
            allRoundData.questions = loadedData;

        }
        else
        {
            Debug.LogError("Impossible de charger le fichier...");
        }
        endGame = false;
    }

    public void LoadItemData()
    {
        // Loads every CardItemVar asset under the Resources path CarteItem and shuffles them in
        // place the same way.
        CardItemVar[] loadedData = Resources.LoadAll<CardItemVar>(pathCardItem);
        cartesItemNb = loadedData.Length;

        for (int j = 0; j < loadedData.Length; j++)
        {
            CardItemVar tmp = loadedData[j];
            int ind = Random.Range(j, loadedData.Length);
            loadedData[j] = loadedData[ind];
            loadedData[ind] = tmp;
        }
        allItemData.cardsItem = loadedData;
    }

    //Fonction de sauvegarde du highscore
    public void AddScore(string name, int score, int level, int medal)
    {
        int tmpScore = score;
        string tmpName = name;
        int tmpLevel = level;
        int tmpMedal = medal;

        // Inserts by carrying an entry down the slots. From slot 0 to 9, whenever the carried
        // score beats the stored one, they swap and the displaced entry is carried on. Example
        // with 1500, 1200, 1000 and a new 1300: slot 1 takes 1300 and carries 1200, then slot 2
        // takes 1200 and carries 1000. A tied score does not displace the stored entry.
        for (int i = 0; i < 10; i++)
        {
            if(PlayerPrefs.HasKey(i + "HScore"))
            {
                if(EncryptedPlayerPrefs.GetInt(i + "HScore") < tmpScore)
                {
                    int tmpScore1 = EncryptedPlayerPrefs.GetInt(i + "HScore");
                    string tmpName1 = EncryptedPlayerPrefs.GetString(i + "HScoreName");
                    int tmpLevel1 = EncryptedPlayerPrefs.GetInt(i + "HLevelScore");
                    int tmpMedal1 = EncryptedPlayerPrefs.GetInt(i + "HMedalScore");
                    EncryptedPlayerPrefs.SetInt(i + "HScore", tmpScore);
                    EncryptedPlayerPrefs.SetString(i + "HScoreName", tmpName);
                    EncryptedPlayerPrefs.SetInt(i + "HLevelScore", tmpLevel);
                    EncryptedPlayerPrefs.SetInt(i + "HMedalScore", tmpMedal);
                    tmpScore = tmpScore1;
                    tmpName = tmpName1;
                    tmpLevel = tmpLevel1;
                    tmpMedal = tmpMedal1;
                }
            }
            else
            {
                // An empty slot takes the carried entry. After that a zero score with an empty
                // name is carried into the remaining slots.
                EncryptedPlayerPrefs.SetInt(i + "HScore", tmpScore);
                EncryptedPlayerPrefs.SetString(i + "HScoreName", tmpName);
                EncryptedPlayerPrefs.SetInt(i + "HLevelScore", tmpLevel);
                EncryptedPlayerPrefs.SetInt(i + "HMedalScore", tmpMedal);
                tmpScore = 0;
                tmpName = "";
                tmpLevel = 0;
                tmpMedal = 0;
            }
        }
    }

    public class JsonHelper
    {
        public static T[] getJsonArray<T>(string json)
        {
            // JsonUtility cannot parse a top-level array. The text is therefore wrapped as an
            // object with one field, and that key must match the Wrapper field name QuestionData.
            string newJson = "{ \"QuestionData\": " + json + "}";
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
            return wrapper.QuestionData;
        }

        [System.Serializable]
        private class Wrapper<T>
        {
            public T[] QuestionData;
        }
    }

    public void Initialisation()
    {
        // Reloads and reshuffles questions only when fewer than 100 remain past indexCard. With
        // 400 questions, a reload happens once indexCard exceeds 300, and indexCard then restarts
        // at 0.
        if (indexCard > cartesNb - 100)
        {
            LoadGameData();
            indexCard = 0;
        }

        // Item cards are reshuffled for every game.
        LoadItemData();
        indexItemCard = 0;

        endGame = false;
        shipPosition = 0;
        score = 0;

        playDice = true;
        moveSpaceship = false;
        playCard = false;
        playHack = false;
        boss = false;
        isEndWin = false;
        isEndLose = false;
        idCard = 0;
        correctRep = 0;
        isface = false;
        isfacedone = false;
        isBossPhase = false;
        bossPhase1 = bossPhase2 = bossPhase3 = bossPhase4 = bossPhase5 = false;
        itemPhase=false;
        ishackfaceok = false;
        onBossCase = false;
        bossTime = 2;
        onlyGoodRep = true;
        onAir = false;
        isMedal = 3;
        testBoss = isBossEffect =  false;
        isItemPhase = isfaceItem = isItemfaceok = false;
        pointsDeItem = 1;
        moveShipItem = 0;
        indiceItem = false;
        carteRepItem = 0;
        valueItem = 0;
        valueSuccesItem = 0;
        valueFailItem = 0;
        nbCartes = 0;
        repItemFalse = false;
        afterItemTirage = false;
        nbPerteCristal = -1;
        nbCartes = 1;
        pos_get_ready = 0;
        pos_boss = 0;
        item_get_ready = false;
        item_boss = false;
        repItemFalse = false;
        afterItemTirage = false;
        // Re-reads the saved Plateau value so the latest saved choice applies to the new game.
        encours = EncryptedPlayerPrefs.GetInt("Plateau");
    }

    public float pointsDeItem = 1;
    public int nbPerteCristal = -1;
    public int nbCartes = 1;
    public int pos_get_ready = 0, pos_boss = 0;
    public bool item_get_ready = false, item_boss = false;
    public bool indiceItem, nonPerteVie = false;
    public int carteRepItem, valueItem;
    public CardItemVar.Categorie categorieItem;
    public CardItemVar.Action actionItem;
    public int valueSuccesItem, valueFailItem;
    public bool acceptMarchand = false;
    public bool repItemFalse = false, afterItemTirage = false;
    public CardItemVar.CategorieSuccess categorieSuccessItem;
    public CardItemVar.CategorieFail categorieFailItem;
    public CardItemVar.SurpriseSuccess surpriseSuccess;
    public CardItemVar.SurpriseFail surpriseFail;
    public int surpriseSuccessItem;
    public int surpriseFailItem;
    public CardItemVar.CategorieDonne categorieDonneItem;
    public CardItemVar.CategoriePrend CategoriePrendItem;
    public int nbDonne, nbPrend;

    public string sceneToLoad;
    public float forceBounce = 4;
    public bool changeDirection = true;
    public bool enMouvement = false;
    public Material[] plateau;
    public Material[] table;
    public int encours = 0;
    public Sprite[] carteQuiz;
}
