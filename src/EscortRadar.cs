/*
 * Passes objects tagged EnemyHero, Enemy or EnemyBase to the linked escort when they enter or
 * leave this trigger, adding them to or removing them from its target list.
 */
using UnityEngine;

public class EscortRadar : MonoBehaviour
{
    //Initialization
    public EscortNormal escortNormalObject;

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// escortNormalObject must be assigned, or a matching tag throws here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBase")
        {
            escortNormalObject.EnemyDetected(other.gameObject);
            
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "EnemyHero" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBase")
        {
            // Skips the removal if the object already reads as destroyed.
            if(other.gameObject !=null)
            {
                escortNormalObject.EnemyEliminated(other.gameObject);
            }
            
        }
    }

}
