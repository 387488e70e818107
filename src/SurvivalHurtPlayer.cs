/*
 * Component carrying a damage value and a collision check for Player-tagged objects.
 */
using UnityEngine;

public class SurvivalHurtPlayer : MonoBehaviour
{
    public float damageToGive;

    public void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
        }
    }
}
