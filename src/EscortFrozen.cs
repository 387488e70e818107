/*
 * Marks enemies and bosses that enter its 2D trigger as frozen for three seconds, then clears the
 * mark and destroys itself. Targets go into the enemy and boss lists only if they are not already
 * frozen on entry, so the timed cleanup resets just the ones this area froze. The stay and exit
 * callbacks set and clear the same flag directly while a target overlaps.
 */
using System.Collections.Generic;
using UnityEngine;

public class EscortFrozen : MonoBehaviour
{
    public List<GameObject> enemy;
    public List<GameObject> boss;
    //Initialization
    void Start()
    {
        // Runs once, three seconds after start. DestroyAndTrigger removes the area, so the freeze
        // it applies lasts at most that long.
        Invoke("DestroyAndTrigger", 3f);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // A target whose flag was already set on entry is not listed, so the cleanup leaves
            // its flag alone. This also keeps each object from being listed twice.
            if (!other.gameObject.GetComponent<EnemyHealth>().frozenIsActive)
            {
                enemy.Add(other.gameObject);
                other.gameObject.GetComponent<EnemyHealth>().frozenIsActive = true;
            }
        }
        if (other.gameObject.tag == "Boss")
        {
            if (!other.gameObject.GetComponent<BossHealth>().frozenIsActive)
            {
                boss.Add(other.gameObject);
                other.gameObject.GetComponent<BossHealth>().frozenIsActive = true;
            }
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Sets the flag on every step of the overlap, so it turns true again if something
            // cleared it while the target is still inside.
            other.gameObject.GetComponent<EnemyHealth>().frozenIsActive = true;
        }
        if (other.gameObject.tag == "Boss")
        {
            other.gameObject.GetComponent<BossHealth>().frozenIsActive = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Leaving clears the flag but keeps the object in the list, so the cleanup sets it
            // false once more.
            other.GetComponent<EnemyHealth>().frozenIsActive = false;
        }
        if (other.gameObject.tag == "Boss")
        {
            other.GetComponent<BossHealth>().frozenIsActive = false;
        }
    }
    private void DestroyAndTrigger()
    {
        for (int i = 0; i < enemy.Count; i++)
        {
            // Destroyed objects compare equal to null. Removing one shifts the rest down, so i--
            // revisits the same index. For example, with [A, null, B], the null at i=1 is removed,
            // i returns to 1 and then reaches B.
            if (enemy[i] == null)
            {
                enemy.RemoveAt(i);
                i--;
            }
            else
            {
                enemy[i].GetComponent<EnemyHealth>().frozenIsActive = false;
            }
        }
        for (int i = 0; i < boss.Count; i++)
        {
            if (boss[i] == null)
            {
                boss.RemoveAt(i);
                i--;
            }
            else
            {
                boss[i].GetComponent<BossHealth>().frozenIsActive = false;
            }
        }

        Destroy(gameObject);
    }
}
