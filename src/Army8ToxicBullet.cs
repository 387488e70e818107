/*
 * Moves a projectile along its own right axis every physics step and removes it when its lifetime
 * runs out. On collision it damages the enemy unit, hero or base it hit, spawns an impact effect
 * and destroys itself. Hits on ordinary enemies can also switch on poison in their EnemyHealth.
 */
using System;
using Pathfinding;
using UnityEngine;

public class Army8ToxicBullet : MonoBehaviour
{
	public float speed;

	public float bulletLifeTime;

	public float damageToGive;

	public GameObject bulletDestroy;

	public string fireFrom;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in world units
		// per second.
		transform.Translate(Vector2.right * speed * Time.deltaTime);
		bulletLifeTime -= Time.deltaTime;
		if (bulletLifeTime <= 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Update()
	{
		// Turns off collisions between layers 8 and 11 for the whole physics scene, not just for
		// this bullet, and repeats this every frame.
		Physics2D.IgnoreLayerCollision(8, 11);
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			// Random.value lies in [0, 1], so about one hit in five also poisons; damage is the
			// same in both branches.
			if ((double)UnityEngine.Random.value <= 0.2)
			{
				other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
				other.gameObject.GetComponent<EnemyHealth>().toxicIsActive = true;
				PlayBulletDestroy();
				UnityEngine.Object.Destroy(base.gameObject);
			}
			else
			{
				other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
				PlayBulletDestroy();
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else if (other.gameObject.tag == "EnemyHero")
		{
			other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
			PlayBulletDestroy();
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (other.gameObject.tag == "EnemyBase")
		{
			other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
			PlayBulletDestroy();
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// Obstacle tags never overlap the enemy tags above, so each hit destroys the bullet
		// through one branch only.
		if (other.gameObject.tag == "Tile" || other.gameObject.tag == "House" || other.gameObject.tag == "Base")
		{
			PlayBulletDestroy();
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (other.gameObject.tag == "Walls")
		{
			PlayBulletDestroy();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void PlayBulletDestroy()
	{
		UnityEngine.Object.Instantiate(bulletDestroy, base.transform.position, base.transform.rotation);
	}
}
