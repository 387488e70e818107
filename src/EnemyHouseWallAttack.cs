/*
 * Deals 30 damage on each physics step that a Player-tagged collider stays in this trigger,
 * provided that object has a PlayerController.
 */
using UnityEngine;

public class EnemyHouseWallAttack : MonoBehaviour
{
   void OnTriggerStay2D(Collider2D other)
    {
       if(other.gameObject.tag == "Player")
        {
            if(other.gameObject.GetComponent<PlayerController>() != null)
            {
            other.gameObject.GetComponent<PlayerController>().TakeDamage(30);
            }
        }
    }
}
