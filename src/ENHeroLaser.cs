/*
 * Each frame after other updates, this draws a 20-unit line from the object along its local right
 * axis. It damages every Army unit and the Player the segment touches, spawning a hit particle on
 * each. While the GameIsPaused preference is 1, damage drops to zero and is restored afterwards
 * from the value cached at Start. A coroutine turns the object off after five seconds.
 */
using UnityEngine;
using System.Collections;

public class ENHeroLaser : MonoBehaviour {

	private LineRenderer line;
	private Ray2D ray;
	public GameObject laserAnime;

	public float damageToGive;
	private float tempDamage;

	public GameObject laserHitParticle;

	private bool laserIsActive = false;

	void Start () {

		line = gameObject.GetComponent<LineRenderer>();
        laserIsActive = false;
		// Keeps the inspector damage so it can be restored after a pause sets damageToGive to
		// zero.
		tempDamage = damageToGive;
    }


	void LateUpdate () {
		line.enabled = true;
		ray = new Ray2D(transform.position, transform.right); 

		if (PlayerPrefs.GetInt("GameIsPaused")== 1)
        {
            damageToGive = 0f;
        }	else {
			damageToGive = tempDamage;
		}	
		
		RaycastHit2D[] hit;
        // LinecastAll returns every collider along the segment, not just the first, so one beam
        // hurts several targets at once.
        hit = Physics2D.LinecastAll(transform.position, transform.position + transform.right * 20);  
        line.SetPosition(0, transform.position);
        line.SetPosition(1, ray.GetPoint(20)); 

		for (int i = 0; i < hit.Length; i++) {
			if (hit[i].collider.CompareTag ("Army")) {

		        hit[i].collider.GetComponent<ArmyHealth> ().HurtEnemy (damageToGive);
				Instantiate(laserHitParticle, hit[i].collider.transform.position, hit[i].collider.transform.rotation);
			} else 
			if (hit [i].collider.CompareTag ("Player")) {
				hit [i].collider.GetComponent<PlayerController> ().TakeDamage(damageToGive);
				Instantiate(laserHitParticle, hit[i].collider.transform.position, hit[i].collider.transform.rotation);
			}
		}

		if (gameObject.activeSelf && laserIsActive == false) {

			laserIsActive = true;
			StartCoroutine(SetInactive());
		}

	}

	IEnumerator SetInactive() {

		laserIsActive = false;
		yield return new WaitForSeconds(5f);
		gameObject.SetActive (false);
	}

}
