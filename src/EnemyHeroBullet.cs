/*
 * Enemy projectile that flies along its local up axis, expires after bulletLifeTime, and damages
 * the player or Army units. The [EN]AimShoot clone homes on the nearest Army unit or the player,
 * and the [EN]SlowDown clone also slows whatever it hits. Collisions spawn bulletDestroy and
 * remove the bullet, while trigger contacts only deal damage.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class EnemyHeroBullet : MonoBehaviour {
	public float speed;
	public float bulletLifeTime;
	public float damageToGive;
	public GameObject bulletDestroy;
	private GameObject player;
	public Vector3[] vectorToTarget;
	public List<GameObject> playerList = new List<GameObject>();
	private SpawnController spawnEffect;

	void Start(){
		player = GameObject.FindGameObjectWithTag ("Player");
		spawnEffect = GameObject.Find ("SpawnController").GetComponent<SpawnController>();
	}

	void FixedUpdate(){
		bulletLifeTime -= Time.deltaTime;

		if(this.gameObject.name == "[EN]AimShoot(Clone)"){
			// The target list is filled only when it is empty, from every Army-tagged object plus
			// the player. Once its entries are gone it is refilled on the following step, and
			// units spawned in the meantime are not added until then.
			if (!playerList.Any()) {
				playerList.AddRange (GameObject.FindGameObjectsWithTag ("Army"));
				playerList.Add (GameObject.FindGameObjectWithTag ("Player"));
			}
			// Destroyed Unity objects compare equal to null, so this drops dead targets and also a
			// null that was added when no Player exists. The sort below then puts the nearest
			// target first.
			playerList.RemoveAll(item => item == null);
			if (playerList.Any()) {
				playerList.Sort ((x, y) => Vector3.Distance (this.transform.position, x.transform.position).CompareTo
					(Vector3.Distance (this.transform.position, y.transform.position)));
				if (playerList.Any ()) {
					vectorToTarget [0] = playerList [0].transform.position - transform.position;
					// Atan2 gives the heading measured from the +x axis, and subtracting 90
					// converts it for the up axis the bullet travels along: a target straight to
					// the right gives 0 − 90 = −90 degrees.
					float angle = Mathf.Atan2 (vectorToTarget [0].y, vectorToTarget [0].x) * Mathf.Rad2Deg - 90.0f;
					Quaternion q = Quaternion.AngleAxis (angle, Vector3.forward);
					// Slerp turns only part of the way on each step, at a rate scaled by speed, so
					// the bullet curves toward the target instead of snapping to it.
					transform.rotation = Quaternion.Slerp (transform.rotation, q, Time.deltaTime * speed);
				}
				transform.Translate (Vector2.up * speed * Time.deltaTime);
			} else {
				transform.Translate (Vector2.up * speed * Time.deltaTime);
			}
		} else {
			transform.Translate (Vector2.up * speed * Time.deltaTime);
		}
		
		
		if (bulletLifeTime <= 0) {
			Destroy (this.gameObject);
		}
	}

	void Update () {
		// This is a global physics setting that turns off collisions between layers 8 and 11 for
		// every object.
		Physics2D.IgnoreLayerCollision (8, 11);

		if (player == null) {
			player = GameObject.FindGameObjectWithTag ("Player");
		}
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Player") {
			if (this.gameObject.name != "[EN]SlowDown(Clone)") {
				// With no cached player, the hit does nothing and the bullet is not destroyed.
				if (player != null) {
					// Full damage lands when any active character has a Wing, CH2Wing or CH3Wing
					// PlayerPrefs value other than 9. Otherwise only 30% of hits deal damage, at
					// half strength, and the bullet is removed either way.
					if ((player.GetComponent<PlayerController> ().players [0].activeSelf && PlayerPrefs.GetInt ("Wing") != 9) || 
						(player.GetComponent<PlayerController> ().players [1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") != 9) || 
						(player.GetComponent<PlayerController> ().players [2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") != 9)) {
						other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive);
						PlayBulletDestroy ();
						Destroy (this.gameObject);
					} else {
						if (UnityEngine.Random.value <= 0.3) {
							// The field is halved in place, and the bullet is destroyed right
							// after, so the reduced value never carries over to another hit.
							damageToGive *= 0.5f;
							other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive);
						} 
						PlayBulletDestroy ();
						Destroy (this.gameObject);
					}
				}
			} else {
				if (player != null) {
					if ((player.GetComponent<PlayerController> ().players [0].activeSelf && PlayerPrefs.GetInt ("Wing") != 9) || 
						(player.GetComponent<PlayerController> ().players [1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") != 9) || 
						(player.GetComponent<PlayerController> ().players [2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") != 9)) {
						other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive);
						other.gameObject.GetComponent<PlayerController> ().slowIsActive = true;
						other.gameObject.GetComponent<PlayerController> ().SlowPlayer ();
						PlayBulletDestroy ();
						Destroy (this.gameObject);
					} else {
						if (UnityEngine.Random.value <= 0.3) {
							damageToGive *= 0.5f;
							other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive);
							other.gameObject.GetComponent<PlayerController> ().slowIsActive = true;
							other.gameObject.GetComponent<PlayerController> ().SlowPlayer ();
						} 
						PlayBulletDestroy ();
						Destroy (this.gameObject);
					}
				}
			}
		} else if (other.gameObject.tag == "Army") {
			// Army units always take full damage in both branches; only the SlowDown clone also
			// slows them.
			if (this.gameObject.name != "[EN]SlowDown(Clone)") {
				other.gameObject.GetComponent<ArmyHealth> ().HurtArmy (damageToGive);
			} else {
				other.gameObject.GetComponent<ArmyHealth> ().HurtArmy (damageToGive);
				other.gameObject.GetComponent<ArmyHealth> ().SlowArmySpeed ();
			}
			PlayBulletDestroy ();
			Destroy (this.gameObject);
		}

		if(other.gameObject.tag == "Tile" || other.gameObject.tag == "House" || other.gameObject.tag == "Base") {
			PlayBulletDestroy();
			Destroy(this.gameObject);
		}

		if(other.gameObject.tag == "Walls") {
			PlayBulletDestroy();
			Destroy(this.gameObject);
		}
	}	

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			// Trigger contacts leave the bullet alive, so the halved damage is computed without
			// changing damageToGive. The SlowDown clone deals no damage through triggers, and
			// nothing happens while the cached player is null.
			if ((this.gameObject.name != "[EN]SlowDown(Clone)") && (player != null)) {
				if ((player.GetComponent<PlayerController> ().players [0].activeSelf && PlayerPrefs.GetInt ("Wing") != 9) || 
					(player.GetComponent<PlayerController> ().players [1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") != 9) || 
					(player.GetComponent<PlayerController> ().players [2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") != 9)) {
					other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive);
				} else {
					if (UnityEngine.Random.value <= 0.3) {
						other.gameObject.GetComponent<PlayerController> ().TakeDamage (damageToGive * 0.5f);
					}
				}	
			}
		} else if (other.gameObject.tag == "Army") {
			if (this.gameObject.name != "[EN]SlowDown(Clone)") {
				other.gameObject.GetComponent<ArmyHealth> ().HurtArmy (damageToGive);
			}
		}	
	}

	public void PlayBulletDestroy(){
		Instantiate (bulletDestroy, transform.position, transform.rotation);
	}
}
