using UnityEngine;

/// <summary>
/// Aura that sets attackIncrease on Enemy_Fire enemies inside its trigger and clears it when they
/// leave.
/// </summary>
public class Enemy11IncreaseAttack : MonoBehaviour
{

    /// <summary>
    /// Enemies without Enemy_Fire are skipped. The flag check keeps repeated enters idempotent.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        //When the enemy hits the Enemy11IncreaseAttack.cs script's DmgRateCircle object.
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<Enemy_Fire>() != null && !other.gameObject.GetComponent<Enemy_Fire>().attackIncrease)
        {
            //allows the enemy to increase its attack.
            other.gameObject.GetComponent<Enemy_Fire>().attackIncrease = true;
        }
    }

    /// <summary>
    /// Overlapping auras share one flag, so leaving either one clears it.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        //When the enemy object exits the DmgRateCircle object.
        if (other.gameObject.tag == "Enemy" && other.gameObject.GetComponent<Enemy_Fire>() != null && other.gameObject.GetComponent<Enemy_Fire>().attackIncrease)
        {
            //prevents the enemy's attack speed increase
            other.gameObject.GetComponent<Enemy_Fire>().attackIncrease = false;
        }
    }
}
