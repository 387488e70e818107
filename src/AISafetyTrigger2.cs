/*
 * Keeps safetyTrigger2IsActive on an EnemyHero's behaviour true while the hero is inside this
 * trigger and false after it exits, leaving column flags untouched.
 */
using UnityEngine;
using UnityEngine.AI;
using Pathfinding;

public class AISafetyTrigger2 : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger2IsActive = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger2IsActive = false;
        }
    }
}
