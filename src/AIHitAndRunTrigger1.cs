/*
 * Sets hitAndRunTrigger1IsActive on the EnemyHeroBehavior of an EnemyHero-tagged collider while it
 * is inside this trigger, and clears it on exit.
 */
using UnityEngine;

public class AIHitAndRunTrigger1 : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "EnemyHero") {
			other.gameObject.GetComponent<EnemyHeroBehavior> ().hitAndRunTrigger1IsActive = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "EnemyHero") {
			other.gameObject.GetComponent<EnemyHeroBehavior> ().hitAndRunTrigger1IsActive = false;
		}
	}
}
