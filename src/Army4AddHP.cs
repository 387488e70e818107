/*
 * Aura trigger that multiplies an Army unit's current health by 1.25 on entry and by 0.8 on exit,
 * toggling army4HPEffect; the army4HPEffectIsActive flag on ArmyHealth prevents stacking.
 */
using UnityEngine;
using UnityEngine.UI;

public class Army4AddHP : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyHealth>() != null && !other.gameObject.GetComponent<ArmyHealth>().army4HPEffectIsActive){
			other.gameObject.GetComponent<ArmyHealth> ().currentHealth = other.gameObject.GetComponent<ArmyHealth> ().currentHealth * 1.25f;
            other.gameObject.GetComponent<ArmyHealth>().army4HPEffectIsActive = true;
			other.gameObject.GetComponent<ArmyHealth>().army4HPEffect.SetActive(true);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyHealth>() != null && other.gameObject.GetComponent<ArmyHealth>().army4HPEffectIsActive){
			// Multiplying by 0.8 undoes the 1.25 only if health did not change in between: 100
			// becomes 125 on entry, but after 25 damage inside the aura, leaving turns 100 into
			// 80.
			other.gameObject.GetComponent<ArmyHealth>().currentHealth = other.gameObject.GetComponent<ArmyHealth>().currentHealth * 0.8f;
            other.gameObject.GetComponent<ArmyHealth>().army4HPEffectIsActive = false;
			other.gameObject.GetComponent<ArmyHealth>().army4HPEffect.SetActive(false);
		}
	}
}
