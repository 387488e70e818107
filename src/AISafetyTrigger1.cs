/*
 * When an EnemyHero enters this trigger, it marks the hero as inside safety trigger 1 and clears
 * the hero's onSafetyColumn1 and onSafetyColumn2 flags. When the hero leaves, only the trigger
 * flag is cleared. Colliders with other tags are ignored.
 */
using UnityEngine;
using UnityEngine.AI;
using Pathfinding;

public class AISafetyTrigger1 : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            // Every object tagged EnemyHero must carry EnemyHeroBehavior, because the GetComponent
            // result is used without a check.
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger1IsActive = true;
            other.gameObject.GetComponent<EnemyHeroBehavior>().onSafetyColumn1 = false;
            other.gameObject.GetComponent<EnemyHeroBehavior>().onSafetyColumn2 = false;
            other.gameObject.GetComponent<EnemyHeroBehavior>().onSafetyColumn2 = false;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger1IsActive = false;
        }
    }

}
