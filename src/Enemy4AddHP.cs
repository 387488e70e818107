using UnityEngine;

/// <summary>
/// Aura that boosts the current HP of enemies inside it by 25% and removes the boost on exit.
/// </summary>
public class Enemy4AddHP : MonoBehaviour
{

    /// <summary>
    /// The flag stops stacking from repeated or overlapping enters. Any Enemy-tagged object must
    /// have an EnemyHealth.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        //If a collided object is defined as a tag Enemy and the collided object is not affected
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffectIsActive == false)
        {
            //Multiply by 1.25 (25 percent) the HP of the object that collides with the object that has the script.
            other.gameObject.GetComponent<EnemyHealth>().currentHealth = other.gameObject.GetComponent<EnemyHealth>().currentHealth * 1.25f;
            //Activate the variable called enemy4HPEffectIsActive to determine if the object is being affected by the script
            other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffectIsActive = true;
            //If the colliding object is affected, enable the object's HP25Percent action sprite associated with the object
            other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffect.SetActive(true);

        }
    }

    /// <summary>
    /// 0.8 undoes ×1.25 exactly: 100 → 125 → 100. Damage taken inside scales too, so 125 damaged to
    /// 50 leaves 40.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        //If a collided object is defined as a tag Enemy and the collided object is already affected
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffectIsActive == true)
        {
            //Multiply by 0.8 (80 percent) the HP of the object that exit the object that has the script.
            other.gameObject.GetComponent<EnemyHealth>().currentHealth = other.gameObject.GetComponent<EnemyHealth>().currentHealth * 0.8f;
            //Deactivate the variable called enemy4HPEffectIsActive to determine if the object is being affected by the script.
            other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffectIsActive = false;
            //Deactivate the HP25Percent action sprite associated with the object using the script
            other.gameObject.GetComponent<EnemyHealth>().enemy4HPEffect.SetActive(false);

        }
    }
}
