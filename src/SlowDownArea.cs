/*
 * Marks enemies and bosses that enter its 2D trigger as slowed for three seconds, then clears the
 * mark and destroys itself. Only targets not already slowed on entry go into the enemy and boss
 * lists, so the timed cleanup resets just the ones this area slowed. The stay and exit callbacks
 * set and clear the same flag directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlowDownArea : MonoBehaviour
{
    public List<GameObject> enemy;
    public List<GameObject> boss;
    //Initialization
    void Start()
    {
        // Runs once, three seconds after start, and ends the area's life along with the slow it
        // applies.
        Invoke("DestroyAndTrigger", 3f);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // A target whose flag was already set on entry is not listed, so the cleanup leaves
            // its flag alone and no object is listed twice.
            if (!other.gameObject.GetComponent<EnemyHealth>().slowDownIsActive)
            {
                enemy.Add(other.gameObject);
                other.gameObject.GetComponent<EnemyHealth>().slowDownIsActive = true;
            }
        }
        if (other.gameObject.tag == "Boss")
        {
            if (!other.gameObject.GetComponent<BossHealth>().slowDownIsActive)
            {
                boss.Add(other.gameObject);
                other.gameObject.GetComponent<BossHealth>().slowDownIsActive = true;
            }
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Sets the flag on every step of the overlap, so it turns true again if it was cleared
            // while the target is still inside.
            other.gameObject.GetComponent<EnemyHealth>().slowDownIsActive = true;
        }
        if (other.gameObject.tag == "Boss")
        {
            other.gameObject.GetComponent<BossHealth>().slowDownIsActive = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Leaving clears the flag but keeps the object listed, so the cleanup sets it false
            // once more.
            other.GetComponent<EnemyHealth>().slowDownIsActive = false;
        }
        if (other.gameObject.tag == "Boss")
        {
            other.GetComponent<BossHealth>().slowDownIsActive = false;
        }
    }
    private void DestroyAndTrigger()
    {
        for(int i = 0;i<enemy.Count;i++)
        {
            // Destroyed objects compare equal to null. After RemoveAt shifts the rest down, i--
            // rechecks the same index. For example, with [null, A], the null is removed and i
            // returns to 0, which now holds A.
            if(enemy[i]==null)
            {
                enemy.RemoveAt(i);
                i--;
            }
            else
            {
                enemy[i].GetComponent<EnemyHealth>().slowDownIsActive = false;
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
                boss[i].GetComponent<BossHealth>().slowDownIsActive = false;
            }
        }
       
        Destroy(gameObject);
    }
}
