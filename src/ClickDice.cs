/*
 * Button handler that rolls through PlayDice, then clears DataController.playDice, which
 * Initialisation sets back to true.
 */
using UnityEngine;

public class ClickDice : MonoBehaviour
{
    public PlayDice playDice;
    private DataController datacontroller;

    void Awake()
    {
        GameObject dataControllerObject = GameObject.Find("DataController");
        datacontroller = dataControllerObject.GetComponent<DataController>();
    }

    public void Click()
    {
        playDice.LanceMonDice();
        datacontroller.playDice = false;
    }
}
