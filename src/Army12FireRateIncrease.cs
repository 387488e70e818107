/*
 * Aura trigger that sets ArmyFire.fireRateIncrease on Army-tagged units carrying ArmyFire as they
 * enter and clears it as they leave; the flag check turns repeated entries into no-ops.
 */
using UnityEngine;
using UnityEngine.UI;

public class Army12FireRateIncrease : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyFire>() != null && !other.gameObject.GetComponent<ArmyFire>().fireRateIncrease){
			other.gameObject.GetComponent<ArmyFire> ().fireRateIncrease = true;
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyFire>() != null && other.gameObject.GetComponent<ArmyFire>().fireRateIncrease){
			other.gameObject.GetComponent<ArmyFire> ().fireRateIncrease = false;
		}
	}
}
