/*
 * An explosion area that damages every Enemy or EnemyHero entering its trigger by damageToGive. At
 * Start, if the Player-tagged object's body setting is 12 under the PlayerPrefs key for its name,
 * the damage is multiplied once by body12PercentageIncrease.
 */
using UnityEngine;

public class ExplodeSkill : MonoBehaviour {
    public float damageToGive;

    [Header("Body12 Skill Property")]
    private float tempDamage;
    public float body12PercentageIncrease;

    // Use this for initialization
    void Start () {
        var player = GameObject.FindWithTag("Player");
        if(player != null)
        {
            // && binds tighter than ||, so each player name is checked only against its own
            // PlayerPrefs key.
            if (player.name == "CH2Player" && PlayerPrefs.GetInt("CH2Body") == 12 ||
            player.name == "CH3Player" && PlayerPrefs.GetInt("CH3Body") == 12 ||
            player.name == "Player" && PlayerPrefs.GetInt("Body") == 12)
            {
                tempDamage = damageToGive * body12PercentageIncrease;
                damageToGive = tempDamage;
            }
        }
        
	}
	
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
        }
        if(other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
        }
    }

    void Active()
    {
        Destroy(gameObject);
    }
}
