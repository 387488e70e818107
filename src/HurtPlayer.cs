/*
 * Contact damage to the player. The base amount is captured once, in Start. If the active
 * character's wing setting is anything other than 9, the player always takes full damage. With
 * wing 9, each hit has about a 30% chance of halving the damage. For example, a base of 10 deals 5
 * on that roll.
 */
using UnityEngine;

public class HurtPlayer : MonoBehaviour
{

    public float damageToGive;
    /// <summary>
    /// Keeps the original damage so that overwriting damageToGive never compounds the halving from
    /// one hit to the next.
    /// </summary>
    float tempDamage;

    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        tempDamage = damageToGive;
        
        player = GameObject.FindGameObjectWithTag("Player");
    }

    

    public void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.tag == "Player" )
        {
            // && binds tighter than ||, so each line pairs one character slot's activeSelf with
            // that character's own wing key.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") != 9 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") != 9 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") != 9)
            {
                other.gameObject.GetComponent<PlayerController>().TakeDamage(tempDamage);
            }else
            {
                if (Random.value <= 0.3)
                {
                    damageToGive = tempDamage * 0.5f;
                   
                }
                else
                {
                    damageToGive = tempDamage;
                }

                other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
            }
            
        }
    }
}
