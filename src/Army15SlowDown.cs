/*
 * On colliding with an Enemy or EnemyHero, calls its SlowEnemySpeed when the matching component
 * exists, then zeroes this unit's own ArmyHealth.currentHealth, so the unit spends itself on the
 * first such contact; other tags are ignored.
 */
using UnityEngine;

public class Army15SlowDown : MonoBehaviour {
	
	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Enemy") {
            if(other.gameObject.GetComponent<EnemyHealth>() != null) {
                other.gameObject.GetComponent<EnemyHealth>().SlowEnemySpeed();
            }
            this.gameObject.GetComponent<ArmyHealth>().currentHealth = 0f;
        } else if(other.gameObject.tag == "EnemyHero") {
            if(other.gameObject.GetComponent<EnemyHeroBehavior>() != null) {
                other.gameObject.GetComponent<EnemyHeroBehavior>().SlowEnemySpeed();
            }
            this.gameObject.GetComponent<ArmyHealth>().currentHealth = 0f;
        }
    }
}
