using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds public counters and flags for other scripts. This class itself reads or changes none of
/// them, and isPaused starts false.
/// </summary>
public class GlobalVariables : MonoBehaviour
{
    public int vie;
    public int healthI;
    public int smallHurt;
    public int bigHurt;
    
    public int coin;
    

    public bool isPaused=false;
    public bool gotKey;
    public bool cageOff;
}
