using UnityEngine;

/// <summary>
/// Aura that sets fireRateIncrease on Enemy_Fire enemies inside its trigger and clears it when they
/// leave.
/// </summary>
public class Enemy12FireRateIncrease : MonoBehaviour {

    /// <summary>
    /// Enemies without Enemy_Fire are skipped. The flag check prevents setting it again.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        //If the enemy collides with the FireRateCircle object of the enemy named Enemy12FireRateIncrease
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<Enemy_Fire>() != null && !other.gameObject.GetComponent<Enemy_Fire>().fireRateIncrease)
        {
            //enables the enemy to increase fire rate.
            other.gameObject.GetComponent<Enemy_Fire>().fireRateIncrease = true;
        }
    }
    /// <summary>
    /// Overlapping circles share one flag, so leaving either one turns the boost off.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        //When the enemy object exits the FireRateCircle object,
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<Enemy_Fire>() != null && other.gameObject.GetComponent<Enemy_Fire>().fireRateIncrease)
        {
            //it disables the enemy's ability to increase its firing rate.
            other.gameObject.GetComponent<Enemy_Fire>().fireRateIncrease = false;
        }
    }
}
