/*
 * Builds and moves the alien formation. Awake lays out one row per AlienType entry, each named by
 * column and row, and sets the remaining count. A coroutine steps the group sideways, animating
 * and playing a sound each step, with waits that shorten as aliens die; bumpers call
 * WaveTouchBumper to reverse and drop it. At zero aliens, GameManager's dead flag becomes 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wave : MonoBehaviour
{
   
    public GameObject[] AlienType;
    public AudioClip[] clipAudio;
    public float SpaceColumns = 2f;
    public float SpaceRows = 2f;
    public int TotalAlienInLine = 6;
    public bool canMove = true;
    private int curClip;
    private AudioSource audioSource;

    public bool walkRight = true;

    public float waveStepRight = 1f;
    public float waveStepDown = 1f;
    public float waveSpeed = 0.8f;
    public int totalAliens;
    public int remainingAliens;
    private GameManagerEasterEgg gamemanagereasteregg;
    

    private void Awake()
    {
        for (int i = 0; i < AlienType.Length; ++i)
        {
            // Rows go downward, row i sitting SpaceRows*i below the origin; columns go right by
            // SpaceColumns.
            float positionY = transform.position.y - (SpaceRows * i);
            for(int j = 0; j < TotalAlienInLine; j++)
            {
                Vector2 position = new Vector2(transform.position.x + (SpaceColumns * j), positionY);                
                GameObject go = Instantiate(AlienType[i].gameObject, position, Quaternion.identity);
                go.transform.SetParent(transform);
                // BulletController scores by the last two characters of this name, so
                // "Alien4-row:3" ends in ":3".
                go.name = "Alien" + (j+1) + "-row:" + (i+1);
            }
        }
        // Counted after instantiation: 5 types with 6 per line give 30.
        totalAliens = transform.childCount;
        remainingAliens = totalAliens;
    }

    private void Start()
    {
        GameObject findGameMgr = GameObject.Find("GameManager");
        gamemanagereasteregg = findGameMgr.GetComponent<GameManagerEasterEgg>();
        audioSource = GetComponent<AudioSource>();
        StartCoroutine(MoveWave());
    }

    IEnumerator MoveWave()
    {
        while (canMove)
        {
            IsEndGame();
            // Fewer aliens mean a shorter wait: 38 remaining gives 0.6 s, 20 gives 0.3 s, 3 gives
            // 0.1 s; above 40 waveSpeed keeps its current value.
            if(remainingAliens <= 40 && remainingAliens > 35)
            {
                waveSpeed = 0.6f;
            }
            if (remainingAliens <= 35 && remainingAliens > 30)
            {
                waveSpeed = 0.5f;
            }
            if (remainingAliens <= 30 && remainingAliens > 25)
            {
                waveSpeed = 0.4f;
            }
            if (remainingAliens <= 25 && remainingAliens > 15)
            {
                waveSpeed = 0.3f;
            }
            if (remainingAliens <= 15 && remainingAliens > 5)
            {
                waveSpeed = 0.2f;
            }
            if (remainingAliens <= 5 && remainingAliens > 0)
            {
                waveSpeed = 0.1f;
            }
            // At zero, IsEndGame has stopped this coroutine but the pass runs on until the yield,
            // so this check keeps it from moving.
            if (remainingAliens > 0)
            {
                Vector2 direction = walkRight ? Vector2.right : Vector2.left;
                transform.Translate(direction * waveStepRight);
                BroadcastMessage("AnimateAlien");
                PlayWaveSound();
            }            
            yield return new WaitForSeconds(waveSpeed);           
        }
    }

    public void WaveTouchBumper()
    {
        walkRight = !walkRight;
        transform.Translate(Vector2.down * waveStepDown);
    }

    public void PlayWaveSound()
    {
        // curClip advances and wraps: with 4 clips, starting from 0 it plays 1, 2, 3, 0.
        curClip = (curClip >= clipAudio.Length -1) ? curClip = 0 : curClip += 1;
        audioSource.PlayOneShot(clipAudio[curClip]);
    }

    void IsEndGame()
    {
        if(remainingAliens == 0)
        {
            gamemanagereasteregg.dead = 2;
            StopAllCoroutines();
            CancelInvoke();
        }
    }
    
}
