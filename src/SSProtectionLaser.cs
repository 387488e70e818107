/*
 * Trigger that damages each Enemy-tagged collider it touches and deactivates itself 5 seconds
 * after an enemy contact.
 */
using UnityEngine;

public class SSProtectionLaser : MonoBehaviour
{
    public float damageToGive;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            Invoke("DestroyLaser", 5f);
        }
    }

    private void DestroyLaser()
    {
        this.gameObject.SetActive(false);
    }
}
