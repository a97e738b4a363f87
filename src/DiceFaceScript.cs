using UnityEngine;

public class DiceFaceScript : MonoBehaviour
{
    DataController datacontroller;
    
    void Start()
    {
        GameObject dataControllerObj = GameObject.Find("DataController");//Permet de trouver le gameObject nommé DataController
        datacontroller = dataControllerObj.GetComponent<DataController>();//Sélectionner le script C# DataController
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "plateau")//Si le dé rentre en contact avec le plateau
        {
            // The face object's name must be an integer string; int.Parse throws otherwise.
            int dicenumber = int.Parse(gameObject.name);
                // Only recorded while the ship is not moving, so a settling die cannot change a
                // move in progress.
                if (datacontroller.moveSpaceship == false)
                {
                    float diceResu = Mathf.RoundToInt(dicenumber/datacontroller.pointsDeItem);
                    
                    // Clamped to 1..6 so diceValue is always a valid face.
                    if(diceResu<=0)
                    {
                        diceResu=1;
                    }

                    else if(diceResu>=6)
                    {
                        diceResu=6;
                    }

                    datacontroller.diceValue = (int)diceResu;
                }  
        }
    }
}
