/*
 * When an EnemyHero enters this trigger, it sets safetyTrigger3IsActive and clears
 * onSafetyColumn3. On exit it clears only safetyTrigger3IsActive, so the column flag stays false
 * after the hero leaves.
 */
using UnityEngine;
using UnityEngine.AI;
using Pathfinding;

public class AISafetyTrigger3 : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger3IsActive = true;
            other.gameObject.GetComponent<EnemyHeroBehavior>().onSafetyColumn3 = false;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroBehavior>().safetyTrigger3IsActive = false;
        }
    }
}
