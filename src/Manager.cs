/*
 * Holds the running score that bullets add to and writes it each frame to the Score text padded to
 * five digits, so 250 shows as 00250; while GameManager's dead flag is nonzero it also cancels its
 * coroutines and invokes.
 */
using UnityEngine;
using TMPro;
public class Manager : MonoBehaviour
{
    private GameManagerEasterEgg gamemanagereasteregg;
    public int score;

    private void Awake()
    {
        GameObject findGameMgr = GameObject.Find("GameManager");
        gamemanagereasteregg = findGameMgr.GetComponent<GameManagerEasterEgg>();
    }

    void Update()
    {
        GameObject scoreObj = GameObject.Find("Score");
        TextMeshProUGUI uiScoreText = scoreObj.GetComponent<TextMeshProUGUI>();
        uiScoreText.text = score.ToString("00000");
        if (gamemanagereasteregg.dead != 0)
        {
            StopAllCoroutines();
            CancelInvoke();            
        }
    }
}
