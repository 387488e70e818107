/*
 * On trigger contact, this damages an Army unit once and sets its toxicIsActive flag, or sets
 * toxicIsActive on the Player without dealing direct damage. Active destroys the object.
 */
using UnityEngine;

public class ENHeroToxicSkill : MonoBehaviour {

	public float damageToGive;

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Army") 
		{
			if (other.gameObject.GetComponent<ArmyHealth> () != null) 
			{

				other.gameObject.GetComponent<ArmyHealth> ().HurtEnemy (damageToGive);
				other.gameObject.GetComponent<ArmyHealth>().toxicIsActive = true;

			}
		} else if (other.gameObject.tag == "Player") {
			if (other.gameObject.GetComponent<PlayerController>() != null)
			{
				other.gameObject.GetComponent<PlayerController> ().toxicIsActive = true;
			}
		}
	
	}

	void Active () {
		Destroy(gameObject);
	}
}
