/*
 * Runs a small stick-figure minigame. The player switches between three lanes by toggling three
 * Image objects. It strikes attack or shield poses that revert to idle after 0.5 s, while enemies
 * spawn under the Enemy transform every 5 s. Condition and position are public fields holding the
 * current pose and lane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StickSword : MonoBehaviour
{
    /// <summary>
    /// Takes "Idle", "Attack" or "Shield".
    /// </summary>
    public string Condition = "Idle";
    /// <summary>
    /// Lane: 1 top (Stickman_Up), 2 middle (Stickman), 3 bottom (Stickman_Down).
    /// </summary>
    public int position = 2;
    public Transform Player;

    public Sprite[] Moves;

    public GameObject[] Enemies;

    public Image Stickman;
 public Image Stickman_Up;
 public Image Stickman_Down;
 public Transform Enemy;
    private IEnumerator idleMode;
    /// <summary>
    /// Moves index 0 is idle, 1 sets Attack and 2 sets Shield. The state reverts to idle 0.5
    /// seconds after the last move.
    /// </summary>
    public void UpdateCharacterMoves(int move)
    {
        Stickman.sprite = Moves[move];
        Stickman_Up.sprite = Moves[move];
        Stickman_Down.sprite = Moves[move];

        // Move 0, or any index other than 1 or 2, changes only the sprite; Condition keeps its
        // value until Idle_Mode runs.
        if(move == 1)
        {
            Condition = "Attack";
        }
        else if(move == 2)
        {
            Condition = "Shield";
        }

        // Restarts the timer so the idle revert counts from the latest move, not the first one.
        if (idleMode != null) StopCoroutine(idleMode);
        idleMode = Idle_Mode();
        StartCoroutine(idleMode);
    }

    /// <summary>
    /// All three images get the idle sprite, so whichever lane is visible shows it.
    /// </summary>
    IEnumerator Idle_Mode()
    {
        yield return new WaitForSeconds(0.5f);

        Stickman.sprite = Moves[0];
        Stickman_Up.sprite = Moves[0];
        Stickman_Down.sprite = Moves[0];
        Condition = "Idle";
    }

    public void Up()
    {
        // From the middle this goes to the top; from the bottom it returns to the middle; at the
        // top nothing changes.
        if(Stickman.gameObject.active == true)
        {
            Stickman.gameObject.SetActive(false);
            Stickman_Up.gameObject.SetActive(true);
            position = 1;
        }
        else if(Stickman_Down.gameObject.active == true)
        {
            Stickman_Down.gameObject.SetActive(false);
            Stickman.gameObject.SetActive(true);
            position = 2;
        }
    }

    public void Down()
    {
        // From the middle this goes to the bottom; from the top it returns to the middle; at the
        // bottom nothing changes.
        if(Stickman.gameObject.active == true)
        {
            Stickman.gameObject.SetActive(false);
            Stickman_Down.gameObject.SetActive(true);
            position = 3;
        }
        else if(Stickman_Up.gameObject.active == true)
        {
            Stickman_Up.gameObject.SetActive(false);
            Stickman.gameObject.SetActive(true);
            position = 2;
        }
    }

    void Start()
    {
        StartCoroutine(SpawnEnemies());
    }


    IEnumerator SpawnEnemies()
    {
        // The integer Random.Range excludes its upper bound, so the index is 0, 1 or 2 and Enemies
        // needs at least three entries.
        int enemyIndex = Random.Range(0, 3);
        Instantiate(Enemies[enemyIndex], Enemy);
        yield return new WaitForSeconds(5f);
        // Each pass starts a fresh coroutine instead of looping, which repeats the spawn every 5 s
        // for as long as coroutines run on this object.
        StartCoroutine(SpawnEnemies());
    }
}
