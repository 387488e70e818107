using UnityEngine;

/// <summary>
/// Suicide enemy: touching an Army or Player deals 100 damage and then zeroes its own health.
/// </summary>
public class Enemy16Suicide : MonoBehaviour
{
    //Variable that takes the damage value
    private float damage;

    // Use this for initialization
    void Start()
    {
        //The value of the variable damage is set to 100
        damage = 100;
    }

    /// <summary>
    /// Zeroing health lets EnemyHealth.Update run the death, rewards and Destroy on the next frame.
    /// This requires an EnemyHealth on the same object.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        //If the object is in the Army tag
        if (other.gameObject.tag == "Army")
        {
            //If the target object has an ArmyHealth script
            if (other.gameObject.GetComponent<ArmyHealth>() != null)
            {
                //Decrease the health of the army object by 100
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damage);
            }
            //Sets the health of the object to which the script is attached to 0 before destroying its object.
            gameObject.GetComponent<EnemyHealth>().currentHealth = 0;
        }
        //If the object is in the Player tag
        else if (other.gameObject.tag == "Player")
        {
            //If the target object has a PlayerController script
            if (other.gameObject.GetComponent<PlayerController>() != null)
            {
                //Decrease the health of the player object by 100
                other.gameObject.GetComponent<PlayerController>().TakeDamage(damage);
            }
            //Sets the health of the object to which the script is attached to 0 before destroying its object.
            gameObject.GetComponent<EnemyHealth>().currentHealth = 0;
        }
    }
}
