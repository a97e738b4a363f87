using UnityEngine;

/// <summary>
/// Sets the starting values on the GameManager's GlobalVariables when the scene starts.
/// </summary>
public class InitialiseVars : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        GlobalVariables globalVariables = GameObject.Find("GameManager").GetComponent<GlobalVariables>();
        globalVariables.vie = 3;
        globalVariables.healthI = 6;
        globalVariables.smallHurt = 1;
        globalVariables.bigHurt = 2;
        globalVariables.coin = 0;
    }
}
