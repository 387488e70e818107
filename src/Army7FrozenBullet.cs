/*
 * Player-side freezing bullet that moves along its local right axis and is destroyed without an
 * effect after bulletLifeTime. On impact with an enemy unit, the enemy hero, the enemy base, a
 * Tile, House, Base or Walls, it spawns bulletDestroy and removes itself, while other tags leave
 * it flying. Every enemy hit deals damageToGive.
 */
using System;
using UnityEngine;

public class Army7FrozenBullet : MonoBehaviour {
	public float speed;
	public float bulletLifeTime;
	public float damageToGive;
	public GameObject bulletDestroy;
	public string fireFrom;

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
		// This is a global setting: collisions between layers 8 and 11 are turned off for every
		// object.
		Physics2D.IgnoreLayerCollision (8, 11);
	}

	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Enemy") {
            // About 20% of enemy hits also freeze the target; frozenIsActive is set before Defrost
            // is called, so the flag is already on when Defrost starts.
            if (UnityEngine.Random.value <= 0.2)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
                other.gameObject.GetComponent<EnemyHealth>().frozenIsActive = true;
                other.gameObject.GetComponent<EnemyHealth>().Defrost();
                PlayBulletDestroy();
                Destroy(this.gameObject);
            }
            else {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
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
