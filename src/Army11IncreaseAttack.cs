/*
 * Aura trigger that turns on ArmyFire.attackIncrease for Army-tagged units that carry an ArmyFire
 * while they are inside it, and turns it off when they leave; units without ArmyFire are ignored.
 */
using UnityEngine;

public class Army11IncreaseAttack : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyFire>() != null && !other.gameObject.GetComponent<ArmyFire>().attackIncrease){
			other.gameObject.GetComponent<ArmyFire> ().attackIncrease = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyFire>() != null && other.gameObject.GetComponent<ArmyFire>().attackIncrease){
			other.gameObject.GetComponent<ArmyFire> ().attackIncrease = false;
		}
	}
}
