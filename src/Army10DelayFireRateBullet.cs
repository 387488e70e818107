/*
 * Player-side bullet that moves along its local right axis and is destroyed without an effect when
 * bulletLifeTime runs out. On impact with an enemy unit, the enemy hero, the enemy base, a Tile,
 * House, Base or Walls, it spawns bulletDestroy and removes itself; any other tag leaves it
 * flying. Enemy units always take damageToGive, and some hits also lengthen their firing delay.
 */
using System;
using UnityEngine;

public class Army10DelayFireRateBullet : MonoBehaviour {
	public float speed;
	public float bulletLifeTime;
	public float damageToGive;
	public GameObject bulletDestroy;
	public string fireFrom;

	// Use this for initialization
	void Start () {
		
	}

	void FixedUpdate(){
		this.transform.Translate (Vector2.right * speed * Time.deltaTime);
		bulletLifeTime -= Time.deltaTime;

		if (bulletLifeTime <= 0) {
			Destroy (this.gameObject);
		}
	}

	void Update () {
		// This is a global physics setting, so collisions between layers 8 and 11 are turned off
		// for every object, not only for this bullet.
		Physics2D.IgnoreLayerCollision (8, 11);
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Enemy") {
            // Random.value lies in [0,1], so about 15% of enemy hits also slow the target's
            // firing.
            if (UnityEngine.Random.value <= 0.15)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
                if(other.gameObject.GetComponent<Enemy_Fire>() != null)
                {
                    // The delay grows by half of its current value, so repeated procs compound: 2
                    // becomes 3, then 4.5.
                    float digit = other.gameObject.GetComponent<Enemy_Fire>().fire_delay + (other.gameObject.GetComponent<Enemy_Fire>().fire_delay * 0.5f);
                    other.gameObject.GetComponent<Enemy_Fire>().ChangeFireDelay(digit);
                }
                PlayBulletDestroy();
                Destroy(this.gameObject);
            }
            else {
				other.gameObject.GetComponent<EnemyHealth> ().HurtEnemy (damageToGive);
                PlayBulletDestroy();
                Destroy(this.gameObject);
            }
		} else if(other.gameObject.tag == "EnemyHero"){
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            PlayBulletDestroy();
            Destroy(this.gameObject);
        } else if(other.gameObject.tag == "EnemyBase") {
            other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            PlayBulletDestroy();
            Destroy(this.gameObject);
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

	void PlayBulletDestroy(){
		Instantiate (bulletDestroy, transform.position, transform.rotation);
	}
}
