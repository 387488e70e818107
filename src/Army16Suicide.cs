/*
 * Suicide unit that, on colliding with an Enemy or EnemyHero, deals a fixed 300 damage through
 * that target's health component if it has one, then zeroes its own ArmyHealth.currentHealth. The
 * damage is set in Start and is not exposed in the Inspector.
 */
using UnityEngine;

public class Army16Suicide : MonoBehaviour {
	private float damage;

	void Start(){
		damage = 300f;
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Enemy") {
            if(other.gameObject.GetComponent<EnemyHealth>() != null) {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damage);
            }
            this.gameObject.GetComponent<ArmyHealth>().currentHealth = 0f;
        } 
		if (other.gameObject.tag == "EnemyHero") {
            if(other.gameObject.GetComponent<EnemyHeroHealth>() != null) {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damage);
            }
			this.gameObject.GetComponent<ArmyHealth>().currentHealth = 0f;
		} 
	}
}
