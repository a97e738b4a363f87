/*
 * Shows one drawn item card, applies its effect when the player continues, and runs a merchant
 * trade when the player accepts or refuses. Awake finds DataController, the SoundManager and the
 * tagged Player's PathFollowers and marks the card face up. The first Update then loads the card
 * at DataController.indexItemCard and advances that index. Continue copies the card's fields into
 * DataController, changes crystals, hacks, credits or ship position, clamps lost resources at zero
 * and destroys the screen. Accept swaps the given resource for the taken one, waits six seconds
 * and ends through Refus, which resets the phase flags and destroys the screen; the shared flags
 * isfaceItem and isfaceItemdone keep each card from loading twice.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;


public class ItemCardScript : MonoBehaviour
{
    /// <summary>
    /// Shared game state resolved by name in Awake; every method here reads or writes it, so the
    /// scene needs an active object named DataController when this screen wakes.
    /// </summary>
    DataController datacontroller;
    /// <summary>
    /// Found through the object named Soundmanager; used to stop the ship sound and to play the
    /// gain sound.
    /// </summary>
    SoundManager soundmanager;
    /// <summary>
    /// PathFollowers on the object tagged Player; it moves the ship and owns the loss effects, deal
    /// image and card objects this script toggles.
    /// </summary>
    PathFollowers pathfollowers;

    /// <summary>
    /// The card drawn in LoadCardItem; Continue, Accept and the testPosition methods all read or
    /// change it, so they rely on the first Update having run.
    /// </summary>
    CardItemVar itemCard;

    public TextMeshProUGUI nameItem;
    public TextMeshProUGUI descriptionItem;
    /// <summary>
    /// Image whose alpha FadeToContDw and FadeToContUp pulse while the card is on screen.
    /// </summary>
    public GameObject continueObj;


    private int repIndex;

    /// <summary>
    /// Receives the drawn card's sprite in LoadCardItem.
    /// </summary>
    public Image imageItem;

    /// <summary>
    /// Runs before Start and Update, so the references and the face-up flag are in place before the
    /// first frame reads them.
    /// </summary>
    void Awake()
    {
        //Trouve la donnée qui contiendra les cartes(name, description, answer)
        GameObject dataControllerObject = GameObject.Find("DataController");

        //DataController prend  forcément les mêmes valeurs que les cartes dans l'array cardsTravel
        datacontroller = dataControllerObject.GetComponent<DataController>();

        GameObject soundmanagerObject = GameObject.Find("Soundmanager");
        soundmanager = soundmanagerObject.GetComponent<SoundManager>();

        GameObject pathfollowerObject = GameObject.FindGameObjectWithTag("Player");
        pathfollowers = pathfollowerObject.GetComponent<PathFollowers>();

        if (datacontroller.isEndWin)
        {
            datacontroller.isEndWin = true;
            datacontroller.endGame = false;
        }

        // Silences the ship sound as the card screen opens.
        soundmanager.StopSingle(soundmanager.shipSound);



        // Resets nbAnsSupp to zero for each new card screen.
        datacontroller.nbAnsSupp = 0;
        // The card is face up: Update loads it on the first frame.
        datacontroller.isfaceItem = true;
    }

    /// <summary>
    /// The merchant check reads DataController.actionItem as it stands before this card is
    /// continued (Continue overwrites it from the card), so the continue button pulses on every
    /// screen except a merchant trade.
    /// </summary>
    void Start()
    {
        if (datacontroller.actionItem != CardItemVar.Action.marchand)
        {
            StartCoroutine(FadeToContDw(continueObj, 0.0f, 1.0f));
        }
    }

    /// <summary>
    /// Loads the card once: Awake raises isfaceItem, and setting isfaceItemdone right after loading
    /// stops later frames from drawing again until Continue or Refus clears both flags.
    /// isItemfaceok is raised once the card face is filled in.
    /// </summary>
    void Update()
    {
        if (datacontroller.isfaceItem && !datacontroller.isfaceItemdone)
        {
            LoadCardItem();
            datacontroller.isfaceItemdone = true;
            datacontroller.isItemfaceok = true;
        }
    }

    /// <summary>
    /// Waits one second, then destroys the given object; as a coroutine of this component it stops
    /// if this screen is destroyed first.
    /// </summary>
    IEnumerator DestroyPointObject(GameObject obj)
    {
        //Fonction donc le but est de patienter avant d'effectuer qqch
        yield return new WaitForSeconds(1);
        Destroy(obj);

    }
    /// <summary>
    /// Reads the card at indexItemCard into itemCard and into the name, description and image
    /// fields. The index is not wrapped here, so once it reaches the length of cardsItem the lookup
    /// throws IndexOutOfRangeException.
    /// </summary>
    void LoadCardItem()
    {
        itemCard = datacontroller.allItemData.cardsItem[datacontroller.indexItemCard];
        nameItem.text = datacontroller.allItemData.cardsItem[datacontroller.indexItemCard].name;
        descriptionItem.text = datacontroller.allItemData.cardsItem[datacontroller.indexItemCard].description;

        imageItem.sprite = datacontroller.allItemData.cardsItem[datacontroller.indexItemCard].itemImage;
        // Advancing here, at load time rather than in Continue, means a refused merchant card is
        // still used up and the next screen shows the following card.
        datacontroller.indexItemCard++;


        // In a merchant trade the Accept button is disabled and OkText states the shortfall when
        // the player cannot pay: a price nbDonne of 300 credits against a score of 250 disables
        // it, while 250 against 250 leaves it usable.
        if (datacontroller.actionItem == CardItemVar.Action.marchand)
        {
            if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.credits)
            {
                if (itemCard.nbDonne > datacontroller.score)
                {

                    GameObject acceptButton = GameObject.Find("Accept");
                    acceptButton.GetComponent<Button>().interactable = false;

                    GameObject okText = GameObject.Find("OkText");
                    TextMeshProUGUI okTextMesh = okText.GetComponent<TextMeshProUGUI>();
                    // Lowers the auto-size minimum to 5 so the longer warning can shrink to fit
                    // when auto-sizing is on.
                    okTextMesh.fontSizeMin = 5.0f;
                    okTextMesh.text = "PAS ASSEZ DE CREDITS";
                }
            }
            else if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.hack)
            {
                if (itemCard.nbDonne > datacontroller.hackNb)
                {

                    GameObject acceptButton = GameObject.Find("Accept");
                    acceptButton.GetComponent<Button>().interactable = false;

                    GameObject okText = GameObject.Find("OkText");
                    TextMeshProUGUI okTextMesh = okText.GetComponent<TextMeshProUGUI>();
                    okTextMesh.fontSizeMin = 5.0f;
                    okTextMesh.text = "PAS ASSEZ DE HACKS";
                }
            }

            else if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.cristal)
            {
                // For crystals the check is on the count itself, not on the price: trading is
                // blocked only when exactly one crystal is left, whatever nbDonne is.
                if (datacontroller.cristauxCount == 1)
                {
                    GameObject acceptButton = GameObject.Find("Accept");
                    acceptButton.GetComponent<Button>().interactable = false;

                    GameObject okText = GameObject.Find("OkText");
                    TextMeshProUGUI okTextMesh = okText.GetComponent<TextMeshProUGUI>();
                    okTextMesh.fontSizeMin = 5.0f;
                    okTextMesh.text = "PAS ASSEZ DE CRISTAUX";


                }

            }
        }
    }

    /// <summary>
    /// Caps a movement value at ten fixed ship positions so the ship stops on a boss square (7, 15,
    /// 23, 31 or 39) instead of passing it. At 11 a value of 6 meets &gt;= 5 and becomes 4, landing
    /// on 15; a value of exactly 4 is left alone. Negative values are cut back by a per-position
    /// limit: at 25 a value of -4 becomes -2, landing on 23. Each cap clears isBossPhase except the
    /// negative cap at 5; at any other position the value is unchanged.
    /// </summary>
    public void testPositionValueItem(int value)
    {
        if (datacontroller.shipPosition == 5)
        {
            if (value >= 3)
            {
                itemCard.valueItem = 2;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 11)
        {
            if (value >= 5)
            {
                itemCard.valueItem = 4;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 14)
        {
            if (value >= 2)
            {
                itemCard.valueItem = 1;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 18)
        {
            if (value >= 6)
            {
                itemCard.valueItem = 5;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 20)
        {
            if (value >= 4)
            {
                itemCard.valueItem = 3;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 25)
        {
            if (value >= 7)
            {
                itemCard.valueItem = 6;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 29)
        {
            if (value >= 3)
            {
                itemCard.valueItem = 2;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 33)
        {
            if (value >= 7)
            {
                itemCard.valueItem = 6;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 35)
        {
            if (value >= 5)
            {
                itemCard.valueItem = 4;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 37)
        {
            if (value >= 3)
            {
                itemCard.valueItem = 2;
                datacontroller.isBossPhase = false;
            }
        }


        //NEGATIF
        if (datacontroller.shipPosition == 5)
        {
            if (value <= -6)
            {
                // From 5 the cap of -5 lands exactly on square 0.
                itemCard.valueItem = -5;
            }

        }
        else if (datacontroller.shipPosition == 11)
        {
            if (value <= -5)
            {
                itemCard.valueItem = -4;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 14)
        {
            if (value <= -6)
            {
                // At 14 the cap equals the threshold, so -6 stays -6 and the ship lands on 8.
                itemCard.valueItem = -6;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 18)
        {
            if (value <= -4)
            {
                itemCard.valueItem = -3;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 20)
        {
            if (value <= -6)
            {
                itemCard.valueItem = -5;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 25)
        {
            if (value <= -3)
            {
                itemCard.valueItem = -2;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 29)
        {
            if (value <= -7)
            {
                itemCard.valueItem = -6;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 33)
        {
            if (value <= -3)
            {
                itemCard.valueItem = -2;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 35)
        {
            if (value <= -5)
            {
                itemCard.valueItem = -4;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 37)
        {
            if (value <= -7)
            {
                itemCard.valueItem = -6;
                datacontroller.isBossPhase = false;
            }
        }


    }

    /// <summary>
    /// Applies the positive caps of testPositionValueItem to valueSuccesItem, except that at 18 a
    /// value of 6 or more becomes 6 rather than 5, so 18 + 6 lands on 24. At 20 a value of 5 meets
    /// &gt;= 4 and becomes 3, landing on 23. Each cap clears isBossPhase; other positions leave the
    /// value as it is.
    /// </summary>
    public void testPositionValueSuccessItem(int value)
    {
        if (datacontroller.shipPosition == 5)
        {
            if (value >= 3)
            {
                itemCard.valueSuccesItem = 2;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 11)
        {
            if (value >= 5)
            {
                itemCard.valueSuccesItem = 4;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 14)
        {
            if (value >= 2)
            {
                itemCard.valueSuccesItem = 1;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 18)
        {
            if (value >= 6)
            {
                itemCard.valueSuccesItem = 6;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 20)
        {
            if (value >= 4)
            {
                itemCard.valueSuccesItem = 3;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 25)
        {
            if (value >= 7)
            {
                itemCard.valueSuccesItem = 6;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 29)
        {
            if (value >= 3)
            {
                itemCard.valueSuccesItem = 2;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 33)
        {
            if (value >= 7)
            {
                itemCard.valueSuccesItem = 6;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 35)
        {
            if (value >= 5)
            {
                itemCard.valueSuccesItem = 4;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 37)
        {
            if (value >= 3)
            {
                itemCard.valueSuccesItem = 2;
                datacontroller.isBossPhase = false;
            }
        }

    }
    /// <summary>
    /// Applies the negative caps of testPositionValueItem to valueFailItem: at 35 a value of -6
    /// meets &lt;= -5 and becomes -4, landing on 31. The cap at 5 leaves isBossPhase as it is; the
    /// others clear it.
    /// </summary>
    public void testPositionValueFailItem(int value)
    {
        //NEGATIF
        if (datacontroller.shipPosition == 5)
        {
            if (value <= -6)
            {
                itemCard.valueFailItem = -5;
            }

        }
        else if (datacontroller.shipPosition == 11)
        {
            if (value <= -5)
            {
                itemCard.valueFailItem = -4;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 14)
        {
            if (value <= -6)
            {
                itemCard.valueFailItem = -6;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 18)
        {
            if (value <= -4)
            {
                itemCard.valueFailItem = -3;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 20)
        {
            if (value <= -6)
            {
                itemCard.valueFailItem = -5;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 25)
        {
            if (value <= -3)
            {
                itemCard.valueFailItem = -2;
                datacontroller.isBossPhase = false;
            }

        }
        else if (datacontroller.shipPosition == 29)
        {
            if (value <= -7)
            {
                itemCard.valueFailItem = -6;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 33)
        {
            if (value <= -3)
            {
                itemCard.valueFailItem = -2;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 35)
        {
            if (value <= -5)
            {
                itemCard.valueFailItem = -4;
                datacontroller.isBossPhase = false;
            }
        }
        else if (datacontroller.shipPosition == 37)
        {
            if (value <= -7)
            {
                itemCard.valueFailItem = -6;
                datacontroller.isBossPhase = false;
            }
        }
    }


    /// <summary>
    /// Called when the player continues past the card. The card's fields are copied into
    /// DataController first, so the later steps and anything reading DataController see this card's
    /// action, values and success or fail settings. Only immediat cards change resources or
    /// position here; condition cards only end the item phase.
    /// </summary>
    public void Continue()
    {
        datacontroller.actionItem = itemCard.actionItem;
        datacontroller.categorieItem = itemCard.categorieItem;
        datacontroller.valueItem = itemCard.valueItem;
        datacontroller.nbPerteCristal = itemCard.nbPerteCristal;
        datacontroller.valueFailItem = itemCard.valueFailItem;
        datacontroller.valueSuccesItem = itemCard.valueSuccesItem;
        datacontroller.nbCartes = itemCard.nbCartes;
        datacontroller.item_get_ready = itemCard.item_get_ready;
        datacontroller.item_boss = itemCard.item_boss;
        datacontroller.categorieFailItem = itemCard.categorieFailItem;
        datacontroller.categorieSuccessItem = itemCard.categorieSuccessItem;
        datacontroller.surpriseFail = itemCard.surpriseFail;
        datacontroller.surpriseSuccess = itemCard.surpriseSuccess;
        datacontroller.surpriseFailItem = itemCard.surpriseFailItem;
        datacontroller.surpriseSuccessItem = itemCard.surpriseSuccessItem;

        if (datacontroller.actionItem == CardItemVar.Action.immediat)
        {
            switch (itemCard.categorieItem)
            {
                case CardItemVar.Categorie.cristal:
                    // Losses are clamped at zero: with 2 crystals and a value of -3 the sum is -1,
                    // which is reset to 0. A loss activates PathFollowers' loss effect; a gain
                    // plays the particle effect found by name, which must be active for
                    // GameObject.Find, plus the gain sound.
                    datacontroller.cristauxCount += itemCard.valueItem;
                    if (itemCard.valueItem < 0)
                    {
                        if (datacontroller.cristauxCount < 0)
                        {
                            datacontroller.cristauxCount = 0;
                        }
                        pathfollowers.lifePerteEffect.SetActive(true);
                    }
                    else
                    {
                        GameObject obj = GameObject.Find("LifeGainEffect");
                        ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
                        particleEffect.Play();
                        soundmanager.PlaySingle(soundmanager.GainEffectSound);
                    }
                    pathfollowers.WaitEffect(4);
                    break;
                case CardItemVar.Categorie.hack:
                    // Hacks follow the crystal rule: added, clamped at zero on a loss, with the
                    // hack loss or gain effect.
                    datacontroller.hackNb += itemCard.valueItem;
                    if (itemCard.valueItem < 0)
                    {
                        if (datacontroller.hackNb < 0)
                        {
                            datacontroller.hackNb = 0;
                        }
                        pathfollowers.hackPerteEffect.SetActive(true);
                    }
                    else
                    {
                        GameObject obj = GameObject.Find("HackGainEffect");
                        ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
                        particleEffect.Play();
                        soundmanager.PlaySingle(soundmanager.GainEffectSound);
                    }
                    pathfollowers.WaitEffect(4);
                    break;
                case CardItemVar.Categorie.credits:
                    // Credits, held in score, follow the same add-and-clamp rule; a score of 40
                    // with a value of -100 ends at 0.
                    datacontroller.score += itemCard.valueItem;
                    if (itemCard.valueItem < 0)
                    {
                        if (datacontroller.score < 0)
                        {
                            datacontroller.score = 0;
                        }
                        pathfollowers.scorePerteEffect.SetActive(true);
                    }
                    else
                    {
                        GameObject obj = GameObject.Find("ScoreGainEffect");
                        ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
                        particleEffect.Play();
                        soundmanager.PlaySingle(soundmanager.GainEffectSound);
                    }
                    pathfollowers.WaitEffect(4);
                    break;
                // Clue, bad-reputation and dice-point cards only store their value or flag in
                // DataController and end the item phase.
                case CardItemVar.Categorie.indice:
                    datacontroller.indiceItem = true;
                    datacontroller.isItemPhase = false;
                    break;
                case CardItemVar.Categorie.badrep:

                    datacontroller.carteRepItem = itemCard.valueItem;
                    datacontroller.isItemPhase = false;
                    break;
                case CardItemVar.Categorie.pointsdé:
                    datacontroller.pointsDeItem = itemCard.valueItem;
                    datacontroller.isItemPhase = false;
                    break;
                case CardItemVar.Categorie.deplacement:
                    // A zero value means a jump: item_boss goes forward to the next boss square
                    // and item_get_ready goes back by a per-position offset; with neither flag
                    // nothing moves in this branch.
                    if (itemCard.valueItem == 0)
                    {
                        if (itemCard.item_boss)
                        {
                            if (datacontroller.shipPosition < 7)
                            {
                                itemCard.pos_boss = 7 - datacontroller.shipPosition;
                            }
                            else if (datacontroller.shipPosition > 7 && datacontroller.shipPosition < 15)
                            {
                                itemCard.pos_boss = 15 - datacontroller.shipPosition;
                            }
                            else if (datacontroller.shipPosition > 15 && datacontroller.shipPosition < 23)
                            {
                                itemCard.pos_boss = 23 - datacontroller.shipPosition;
                            }
                            else if (datacontroller.shipPosition > 23 && datacontroller.shipPosition < 31)
                            {
                                itemCard.pos_boss = 31 - datacontroller.shipPosition;
                            }
                            else if (datacontroller.shipPosition > 31 && datacontroller.shipPosition < 39)
                            {
                                itemCard.pos_boss = 39 - datacontroller.shipPosition;
                            }
                            datacontroller.pos_boss = itemCard.pos_boss;
                            pathfollowers.MoveShip(itemCard.pos_boss);

                        }
                        else if (itemCard.item_get_ready)
                        {
                            // The offsets take the ship back to 8, 16, 24 or 32, or from 5 to 0:
                            // from 20, -4 lands on 16. At any unlisted position pos_get_ready
                            // keeps the card's existing value.
                            if (datacontroller.shipPosition == 5)
                            {
                                itemCard.pos_get_ready = -5;
                            }
                            else if (datacontroller.shipPosition == 11)
                            {
                                itemCard.pos_get_ready = -3;
                            }
                            else if (datacontroller.shipPosition == 14)
                            {
                                itemCard.pos_get_ready = -6;
                            }
                            else if (datacontroller.shipPosition == 18)
                            {
                                itemCard.pos_get_ready = -2;
                            }
                            else if (datacontroller.shipPosition == 20)
                            {
                                itemCard.pos_get_ready = -4;
                            }
                            else if (datacontroller.shipPosition == 25)
                            {
                                itemCard.pos_get_ready = -1;
                            }
                            else if (datacontroller.shipPosition == 29)
                            {
                                itemCard.pos_get_ready = -5;
                            }
                            else if (datacontroller.shipPosition == 33)
                            {
                                itemCard.pos_get_ready = -1;
                            }
                            else if (datacontroller.shipPosition == 35)
                            {
                                itemCard.pos_get_ready = -3;
                            }
                            else if (datacontroller.shipPosition == 37)
                            {
                                itemCard.pos_get_ready = -5;
                            }
                            datacontroller.pos_get_ready = itemCard.pos_get_ready;
                            pathfollowers.MoveShip(itemCard.pos_get_ready);
                        }
                    }
                    else
                    {
                        // A non-zero value moves the ship by that many squares, capped so it
                        // stops on a boss square instead of passing it.
                        testPositionValueItem(itemCard.valueItem);
                        pathfollowers.MoveShip(itemCard.valueItem);
                    }
                    break;
                case CardItemVar.Categorie.rien:
                    // An empty card: if cards remain (nbCartes > 0) only the item phase ends;
                    // otherwise the turn goes back to the dice, with card play and ship movement
                    // switched off.
                    if (datacontroller.nbCartes > 0)
                    {
                        datacontroller.isItemPhase = false;
                    }
                    else
                    {
                        datacontroller.playDice = true;
                        datacontroller.playCard = false;
                        datacontroller.moveSpaceship = false;
                        datacontroller.isItemPhase = false;
                    }
                    break;
            }

            // Runs after the switch for every immediat card flagged item_boss and moves the ship
            // forward to the next boss square, for example from 10 pos_boss = 15 - 10 = 5. On 7,
            // 15, 23 or 31, or at 39 and beyond, no branch matches and the card's existing
            // pos_boss is used.
            if (itemCard.item_boss)
            {
                if (datacontroller.shipPosition < 7)
                {
                    itemCard.pos_boss = 7 - datacontroller.shipPosition;
                }
                else if (datacontroller.shipPosition > 7 && datacontroller.shipPosition < 15)
                {
                    itemCard.pos_boss = 15 - datacontroller.shipPosition;
                }
                else if (datacontroller.shipPosition > 15 && datacontroller.shipPosition < 23)
                {
                    itemCard.pos_boss = 23 - datacontroller.shipPosition;
                }
                else if (datacontroller.shipPosition > 23 && datacontroller.shipPosition < 31)
                {
                    itemCard.pos_boss = 31 - datacontroller.shipPosition;
                }
                else if (datacontroller.shipPosition > 31 && datacontroller.shipPosition < 39)
                {
                    itemCard.pos_boss = 39 - datacontroller.shipPosition;
                }
                datacontroller.pos_boss = itemCard.pos_boss;
                pathfollowers.MoveShip(itemCard.pos_boss);

            }
            // Uses the same backward offsets as the zero-value branch above, for any immediat card
            // flagged item_get_ready.
            if (itemCard.item_get_ready)
            {
                if (datacontroller.shipPosition == 5)
                {
                    itemCard.pos_get_ready = -5;
                }
                else if (datacontroller.shipPosition == 11)
                {
                    itemCard.pos_get_ready = -3;
                }
                else if (datacontroller.shipPosition == 14)
                {
                    itemCard.pos_get_ready = -6;
                }
                else if (datacontroller.shipPosition == 18)
                {
                    itemCard.pos_get_ready = -2;
                }
                else if (datacontroller.shipPosition == 20)
                {
                    itemCard.pos_get_ready = -4;
                }
                else if (datacontroller.shipPosition == 25)
                {
                    itemCard.pos_get_ready = -1;
                }
                else if (datacontroller.shipPosition == 29)
                {
                    itemCard.pos_get_ready = -5;
                }
                else if (datacontroller.shipPosition == 33)
                {
                    itemCard.pos_get_ready = -1;
                }
                else if (datacontroller.shipPosition == 35)
                {
                    itemCard.pos_get_ready = -3;
                }
                else if (datacontroller.shipPosition == 37)
                {
                    itemCard.pos_get_ready = -5;
                }
                datacontroller.pos_get_ready = itemCard.pos_get_ready;
                pathfollowers.MoveShip(itemCard.pos_get_ready);
            }
        }
        else if (itemCard.actionItem == CardItemVar.Action.condition)
        {
            switch (itemCard.categorieItem)
            {
                case CardItemVar.Categorie.deplacement:
                    // For a conditional movement card the item phase ends whichever success or
                    // fail category was copied; no movement is applied here.
                    if (datacontroller.categorieSuccessItem == CardItemVar.CategorieSuccess.deplacement || datacontroller.categorieFailItem == CardItemVar.CategorieFail.deplacement)
                    {
                        datacontroller.isItemPhase = false;
                    }
                    else
                    {
                        datacontroller.isItemPhase = false;
                    }

                    break;
            }
        }

        if (datacontroller.cristauxCount > 0)
        {
            if (datacontroller.cristauxCount == 0)
            {
                datacontroller.isEndLose = true;
            }
        }

        // Hides the card and clears isfaceItemdone and isfaceItem so only the next card loads the
        // next draw, then destroys this screen.
        pathfollowers.activeCardItem.SetActive(false);
        datacontroller.isfaceItemdone = false;
        datacontroller.isfaceItem = false;
        Destroy(gameObject);

    }

    /// <summary>
    /// Completes a merchant trade: pays nbDonne of the given resource, receives nbPrend of the
    /// taken one, then updates the matching on-screen counter and effect. Credits print as five
    /// digits, so a score of 250 shows CREDITS : 00250. The counters are found by name, so Score,
    /// NbCristalText and NbHackText must be active.
    /// </summary>
    public void Accept()
    {
        pathfollowers.dealImage.SetActive(true);
        if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.credits)
        {
            datacontroller.score -= itemCard.nbDonne;
            GameObject scoreMesh = GameObject.Find("Score");
            scoreMesh.GetComponent<UnityEngine.UI.Text>().text = "CREDITS : " + datacontroller.score.ToString("00000");
            pathfollowers.scorePerteEffect.SetActive(true);
        }
        else if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.cristal)
        {
            datacontroller.cristauxCount -= itemCard.nbDonne;
            GameObject nbCristauxObject = GameObject.Find("NbCristalText");
            TextMeshProUGUI nbCristalTextMeshPro = nbCristauxObject.GetComponent<TextMeshProUGUI>();
            nbCristalTextMeshPro.text = datacontroller.cristauxCount.ToString();
            pathfollowers.lifePerteEffect.SetActive(true);
        }
        else if (itemCard.categorieDonneItem == CardItemVar.CategorieDonne.hack)
        {
            datacontroller.hackNb -= itemCard.nbDonne;
            GameObject nbHackObject = GameObject.Find("NbHackText");
            TextMeshProUGUI nbHackTextMeshPro = nbHackObject.GetComponent<TextMeshProUGUI>();
            nbHackTextMeshPro.text = datacontroller.hackNb.ToString();
            pathfollowers.hackPerteEffect.SetActive(true);
        }


        if (itemCard.categoriePrendItem == CardItemVar.CategoriePrend.credits)
        {
            datacontroller.score += itemCard.nbPrend;
            GameObject scoreMesh = GameObject.Find("Score");
            scoreMesh.GetComponent<UnityEngine.UI.Text>().text = "CREDITS : " + datacontroller.score.ToString("00000");
            GameObject obj = GameObject.Find("ScoreGainEffect");
            ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
            particleEffect.Play();
            soundmanager.PlaySingle(soundmanager.GainEffectSound);

        }
        else if (itemCard.categoriePrendItem == CardItemVar.CategoriePrend.cristal)
        {
            datacontroller.cristauxCount += itemCard.nbPrend;
            GameObject nbCristauxObject = GameObject.Find("NbCristalText");
            TextMeshProUGUI nbCristalTextMeshPro = nbCristauxObject.GetComponent<TextMeshProUGUI>();
            nbCristalTextMeshPro.text = datacontroller.cristauxCount.ToString();
            GameObject obj = GameObject.Find("LifeGainEffect");
            ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
            particleEffect.Play();
            soundmanager.PlaySingle(soundmanager.GainEffectSound);
        }
        else if (itemCard.categoriePrendItem == CardItemVar.CategoriePrend.hack)
        {
            datacontroller.hackNb += itemCard.nbPrend;
            GameObject nbHackObject = GameObject.Find("NbHackText");
            TextMeshProUGUI nbHackTextMeshPro = nbHackObject.GetComponent<TextMeshProUGUI>();
            nbHackTextMeshPro.text = datacontroller.hackNb.ToString();
            GameObject obj = GameObject.Find("HackGainEffect");
            ParticleSystem particleEffect = obj.GetComponent<ParticleSystem>();
            particleEffect.Play();
            soundmanager.PlaySingle(soundmanager.GainEffectSound);
        }

        // Accept does not close the screen itself; the coroutine does, after the trade effects
        // have had time to show.
        StartCoroutine(WaitPlayCard());

    }

    /// <summary>
    /// Declines the trade and is also how Accept finishes. The flags return the game to card and
    /// hack play, the item-phase and face-up flags are cleared so the next item screen loads fresh,
    /// and PathFollowers reloads the face card before this screen is destroyed.
    /// </summary>
    public void Refus()
    {

        datacontroller.playCard = true;
        datacontroller.playHack = true;
        datacontroller.moveSpaceship = false;
        datacontroller.itemPhase = false;
        datacontroller.isItemPhase = false;
        datacontroller.isItemfaceok = false;
        datacontroller.ishackfaceok = false;
        datacontroller.isfaceItemdone = false;
        datacontroller.isfaceItem = false;


        pathfollowers.activeCard.SetActive(false);

        // GameObject.Find returns only active objects, so this lookup needs HideCardItem active;
        // when it is, the check hides it.
        GameObject hideCardItemObject = GameObject.Find("HideCardItem");
        if (hideCardItemObject.activeInHierarchy)
        {
            hideCardItemObject.SetActive(false);
        }
        pathfollowers.PlayCardInst(); //recharge la carte de face ... car update pas inactif

        Destroy(gameObject);
    }

    /// <summary>
    /// Hides the first child, which holds the buttons, so the trade cannot be clicked again, then
    /// keeps the deal image up for 6 seconds before calling Refus.
    /// </summary>
    IEnumerator WaitPlayCard()
    {
        transform.GetChild(0).gameObject.SetActive(false);   //désactive boutons
        yield return new WaitForSeconds(6f);
        pathfollowers.dealImage.SetActive(false);
        Refus();
    }

    /// <summary>
    /// Fades the image alpha from its current value toward aValue over aTime seconds, but the loop
    /// stops at t = 0.5, halfway: from 1 toward 0 with aTime 1 it ends near 0.5 after about half a
    /// second.
    /// </summary>
    IEnumerator FadeTo(GameObject continueobj, float aValue, float aTime)
    {
        float r = continueobj.GetComponent<Image>().color.r;
        float g = continueobj.GetComponent<Image>().color.g;
        float b = continueobj.GetComponent<Image>().color.b;
        float alpha = continueobj.GetComponent<Image>().color.a;

        for (float t = 0; t < 0.5f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(r, g, b, Mathf.Lerp(alpha, aValue, t));
            continueobj.GetComponent<Image>().color = newColor;
            yield return null;
        }
    }

    /// <summary>
    /// Fades alpha toward aValue with t rising from 0 to 1 over aTime seconds, then hands over to
    /// FadeToContUp. The two restart each other for as long as this screen exists, since Unity
    /// stops a component's coroutines when its object is destroyed.
    /// </summary>
    public IEnumerator FadeToContDw(GameObject continueobj, float aValue, float aTime)
    {
        float r = continueobj.GetComponent<Image>().color.r;
        float g = continueobj.GetComponent<Image>().color.g;
        float b = continueobj.GetComponent<Image>().color.b;
        float alpha = continueobj.GetComponent<Image>().color.a;

        for (float t = 0; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(r, g, b, Mathf.Lerp(alpha, aValue, t));
            continueobj.GetComponent<Image>().color = newColor;
            yield return null;
        }
        StartCoroutine(FadeToContUp(continueobj, 1.0f, 3.0f));
    }

    /// <summary>
    /// With t falling from 1 to 0, Lerp(alpha, 1, t) starts fully opaque and eases back down to the
    /// alpha left by the previous fade over aTime seconds. After the first one-second fade to 0,
    /// the button therefore flashes opaque, fades out over 3 seconds, then stays near 0 for about
    /// 0.2 seconds in FadeToContDw before the next flash.
    /// </summary>
    private IEnumerator FadeToContUp(GameObject continueobj, float aValue, float aTime)
    {
        float r = continueobj.GetComponent<Image>().color.r;
        float g = continueobj.GetComponent<Image>().color.g;
        float b = continueobj.GetComponent<Image>().color.b;
        float alpha = continueobj.GetComponent<Image>().color.a;

        for (float t = 1.0f; t > 0.0f; t -= Time.deltaTime / aTime)
        {
            Color newColor = new Color(r, g, b, Mathf.Lerp(alpha, aValue, t));
            continueobj.GetComponent<Image>().color = newColor;
            yield return null;
        }

        StartCoroutine(FadeToContDw(continueobj, 0.0f, 0.2f));

    }

}
