/*
 * Implements a quiz hint card. Pressing the hack button calls activeHack, which opens a choice
 * panel, sets which hint buttons are usable and picks in advance a wrong answer to remove.
 * badAnswer removes that answer, screenshot shows the hint image for the current card, and noplay
 * only closes the panel. Update caches the hint sprite and the card's QuizCardScript when
 * DataController raises ishackfaceok, so a card must have been shown first. Each hint spends one
 * hackNb and lowers an isMedal above 1 to 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class HackCardScript : MonoBehaviour
{
    public Sprite indiceSprite;
    QuizCardScript quizcardscript;
    DataController datacontroller;
    SoundManager soundmanager;
    GameObject indiceObj;
    GameObject supans1;
    GameObject supans2;
    GameObject supans3;
    GameObject supans4;

    /// <summary>
    /// Name of the button that opened the panel; the hints use it to find that button's Magic
    /// particle as hackChoose/Magic.
    /// </summary>
    string hackChoose="";
    public GameObject panelChoice;



    List<int> numbersToChooseFrom;
    /// <summary>
    /// Answer number from 1 to 4, picked in activeHack and used by badAnswer's switch.
    /// </summary>
    int randomNumber;
    public GameObject numberHackObject;

    void Start()
    {
        GameObject dataControllerObj = GameObject.Find("DataController");
        datacontroller = dataControllerObj.GetComponent<DataController>();
        
        GameObject soundmanagerObject = GameObject.Find("Soundmanager");
        soundmanager = soundmanagerObject.GetComponent<SoundManager>();

        
        
    }
    void Update()
    {
        // ishackfaceok is a one-shot signal. Clearing it after the lookups makes them run once per
        // new card instead of every frame.
        if(datacontroller.ishackfaceok)
        {   
            indiceObj = GameObject.Find("Indice");
            //Retrouve l'image de l'indice dans le tableau carteQuiz qui correspond à la carte actuelle 
            indiceSprite = datacontroller.carteQuiz[datacontroller.idCard];
            //Sélectionne le GameObject QuizCarte(Clone) et sélectionne son script QuizCardScript
            GameObject quizcardscriptObj = GameObject.Find("QuizCarte(Clone)");
            quizcardscript = quizcardscriptObj.GetComponent<QuizCardScript>();

            datacontroller.ishackfaceok=false;
        }
    }
    public void activeHack()
    {
        // Child index 3 of each Reponse object is the overlay image that badAnswer makes opaque.
        supans1 = GameObject.Find("Reponse1").transform.GetChild(3).gameObject;
        supans2 = GameObject.Find("Reponse2").transform.GetChild(3).gameObject;
        supans3 = GameObject.Find("Reponse3").transform.GetChild(3).gameObject;
        supans4 = GameObject.Find("Reponse4").transform.GetChild(3).gameObject;

        //Retrouve le nom de la réponse en cliquant
        hackChoose = EventSystem.current.currentSelectedGameObject.name; 

        

        // The choice panel opens every time; the button states set below decide which hints can be
        // picked.
        panelChoice.SetActive(true);

        //Si l'image a été utiliser pour la question, le bouton super indice ne s'active pas
        if(quizcardscript.imageOn == true)
        {
            // The Screenshot button is disabled once imageOn shows the image was already used on
            // this question.
            GameObject.Find("Screenshot").GetComponent<Button>().interactable=false;
        }
        else{
            GameObject.Find("Screenshot").GetComponent<Button>().interactable=true;
        }

        //Si le nombre d'exclusion de mauvaise réponse est égale à 3, on ne peut plus utilsier l'indice LogicExclusion
        if(datacontroller.nbAnsSupp ==3)
        {
            // Once three wrong answers have been removed (nbAnsSupp counts them), the BadAnswer
            // option is disabled.
            GameObject.Find("BadAnswer").GetComponent<Button>().interactable= false;
        }
        else
        {
            // Removal is still allowed, so a wrong answer is drawn now from tabHackBadAnswer;
            // Random.Range's exclusive int bound means a list {1,3,4} gives indexes 0 to 2.
            GameObject.Find("BadAnswer").GetComponent<Button>().interactable= true;
            // On the first removal for this card, the correct answer's number is taken out of
            // tabHackBadAnswer so only wrong answers can be drawn; badAnswerAlreadyChooseOnce
            // keeps this from repeating.
            if(quizcardscript.badAnswerAlreadyChooseOnce ==false)
            {
                //On enlèbe la bonne réponse de tabHackBadAnswer
                if(datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard-1].reponses[0].id)
                {
                    // indexCard is used one-based (question indexCard-1). A match on response
                    // index i removes number i+1, so index 0 maps to 1.
                    quizcardscript.tabHackBadAnswer.Remove(1);
                } 
                else if(datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard-1].reponses[1].id)
                {
                    quizcardscript.tabHackBadAnswer.Remove(2);
                }
                else if(datacontroller.correctRep == datacontroller.allRoundData.questions[datacontroller.indexCard-1].reponses[2].id)
                {
                    quizcardscript.tabHackBadAnswer.Remove(3);
                }
                else
                {
                    // Any correctRep that matches none of the first three response ids is treated
                    // as answer 4.
                    quizcardscript.tabHackBadAnswer.Remove(4);
                }
            }
            
            //Pioche un nombre à l'intérieur du tableau tabHackBadAnswer
            randomNumber = quizcardscript.tabHackBadAnswer[Random.Range(0,(quizcardscript.tabHackBadAnswer.Count))];
        }

    } 
    //Permet d'enlèver les mauvaises réponses
    public void badAnswer()
    {
        // The panel closes first, so it hides even when the hint does not apply.
        panelChoice.SetActive(false);
        // Acts only while playHack is set and fewer than three answers are removed; the counter
        // refresh after this block runs in every case.
        if(datacontroller.playHack == true && datacontroller.nbAnsSupp <3) 
        {
            soundmanager.RandomizeSfx(soundmanager.hackSound);
            // Plays the Magic particle under the button recorded in hackChoose.
            GameObject.Find(hackChoose+"/Magic").GetComponent<ParticleSystem>().Play(); 

            // Each case keeps the overlay's RGB but sets alpha to 1, disables that answer's
            // Button, and removes its number so it cannot be drawn again.
            switch (randomNumber)
            {
                case 4:
                float R4 = supans4.GetComponent<Image>().color.r;
                float G4 = supans4.GetComponent<Image>().color.g;
                float B4 = supans4.GetComponent<Image>().color.b;
                Color barRed4 = new Color(R4, G4, B4, 1);
                supans4.GetComponent<Image>().color = barRed4;

                GameObject.Find("Reponse4").GetComponent<Button>().enabled = false;
                quizcardscript.tabHackBadAnswer.Remove(4);
                break;

                case 3:
                float R3 = supans3.GetComponent<Image>().color.r;
                float G3 = supans3.GetComponent<Image>().color.g;
                float B3 = supans3.GetComponent<Image>().color.b;
                Color barRed3 = new Color(R3, G3, B3, 1);
                supans3.GetComponent<Image>().color = barRed3;

                GameObject.Find("Reponse3").GetComponent<Button>().enabled = false;
                quizcardscript.tabHackBadAnswer.Remove(3);
                break;

                case 2:
                float R2 = supans2.GetComponent<Image>().color.r;
                float G2 = supans2.GetComponent<Image>().color.g;
                float B2 = supans2.GetComponent<Image>().color.b;
                Color barRed2 = new Color(R2, G2, B2, 1);
                supans2.GetComponent<Image>().color = barRed2;

                GameObject.Find("Reponse2").GetComponent<Button>().enabled = false;
                quizcardscript.tabHackBadAnswer.Remove(2);
                break;

                case 1:
                float R1 = supans1.GetComponent<Image>().color.r;
                float G1 = supans1.GetComponent<Image>().color.g;
                float B1 = supans1.GetComponent<Image>().color.b;
                Color barRed1 = new Color(R1, G1, B1, 1);
                supans1.GetComponent<Image>().color = barRed1;

                GameObject.Find("Reponse1").GetComponent<Button>().enabled = false;
                quizcardscript.tabHackBadAnswer.Remove(1);
                break;
            }
            // Spends one hack and counts one more removal. For example, the third removal makes
            // nbAnsSupp 3, which disables BadAnswer in the next activeHack.
            datacontroller.hackNb -=1;
            datacontroller.nbAnsSupp++;
            

            // Any isMedal above 1 drops to 2 when a hint is used; values of 1 or less are left
            // alone.
            if(datacontroller.isMedal > 1)
            {
                datacontroller.isMedal = 2; 
            }
            
            // Records that the correct answer is already out of tabHackBadAnswer for this card.
            quizcardscript.badAnswerAlreadyChooseOnce =true;
            
        }
        // Shows the remaining count; at 0 the HackCard1 button becomes non-interactable.
        numberHackObject.GetComponent<TextMeshProUGUI>().text =datacontroller.hackNb.ToString();
        if(datacontroller.hackNb==0)
            {
                GameObject.Find("HackCard1").GetComponentInChildren<Button>().interactable = false;
            }
    }
    
    //Permet d'activer les images Indices
    public void screenshot() 
    {
        panelChoice.SetActive(false);
        // Gated only by playHack; the Screenshot button's interactable state set in activeHack
        // limits this to one use per question.
        if(datacontroller.playHack == true)
        {

            soundmanager.RandomizeSfx(soundmanager.hackSound);
            GameObject.Find(hackChoose+"/Magic").GetComponent<ParticleSystem>().Play(); 

            //Retourne l'image Indice vers le gameobject Indice
            indiceObj.GetComponent<Image>().sprite = indiceSprite;
            // indiceObj and indiceSprite are set in Update, so ishackfaceok must have fired for
            // the current card before this runs.
            indiceObj.GetComponent<Image>().enabled = true;
            //Retire un hack 
            datacontroller.hackNb-=1;

            if(datacontroller.isMedal > 1)
            {
                datacontroller.isMedal = 2;
            }
            
            // Tells the next activeHack to disable the Screenshot button.
            quizcardscript.imageOn = true;
        }
        // Same count refresh and card lock as in badAnswer.
        numberHackObject.GetComponent<TextMeshProUGUI>().text =datacontroller.hackNb.ToString();
        if(datacontroller.hackNb==0)
        {
            GameObject.Find("HackCard1").GetComponentInChildren<Button>().interactable = false;
        }
    }

    //Ferme le panel pour chosir l'indice si on ne l'utilise pas 
    public void noplay()
    {
        panelChoice.SetActive(false);
    }
    
}
