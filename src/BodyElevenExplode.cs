/*
 * Damages each collider tagged Enemy that enters its 2D trigger by damageToGive, and its private
 * Destroy removes its own object.
 */
using UnityEngine;

public class BodyElevenExplode : MonoBehaviour {

    public float damageToGive;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
        }
    }

    private void Destroy()
    {
        Destroy(this.gameObject);
    }
}
