/*
 * Damages every Army or Player collider that enters its trigger by damageToGive, using
 * ArmyHealth.HurtEnemy or PlayerController.TakeDamage; Active ends the blast.
 */
using UnityEngine;

public class ENHeroExplodeSkill : MonoBehaviour
{

    public float damageToGive;

    void OnTriggerEnter2D(Collider2D other)
    {
        // damage army enemy
        if (other.gameObject.tag == "Army")
        {
            other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
        }

        // damage player enemy
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
        }
    }

    void Active()
    {
        // Destroys the whole game object, not only this component.
        Destroy(this.gameObject);
    }
}
