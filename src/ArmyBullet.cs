/*
 * Flies, expires and handles impacts like the poison bullet, but picks its damage rule by the
 * bullet object's name, which ArmyFire sets to the shooting unit's name. Depending on the shooter,
 * enemies take a critical, max-health or missing-health bonus. Heroes and bases always take the
 * flat damageToGive.
 */
using System;
using UnityEngine;

public class ArmyBullet : MonoBehaviour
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
		transform.Translate(Vector2.right * speed * Time.deltaTime);
		bulletLifeTime -= Time.deltaTime;
		if (bulletLifeTime <= 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Update()
	{
		Physics2D.IgnoreLayerCollision(8, 11);
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			// These names match only because ArmyFire copies the shooter's name onto each bullet
			// it spawns.
			if (base.gameObject.name == "Army5Rage(Clone)")
			{
				// About one hit in five deals 1.5 times the damage; for example, 10 becomes 15.
				if ((double)UnityEngine.Random.value <= 0.2)
				{
					other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive * 1.5f);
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
			else if (base.gameObject.name == "Army13MaxHPAttack(Clone)")
			{
				// Adds 5% of the enemy's maximum health; for example, 10 damage against 200 health
				// deals 10 + 10 = 20.
				float hurtValue = damageToGive + other.gameObject.GetComponent<EnemyHealth>().health * 0.05f;
				other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(hurtValue);
				PlayBulletDestroy();
				UnityEngine.Object.Destroy(base.gameObject);
			}
			else if (base.gameObject.name == "Army14CurrentHPAttack(Clone)")
			{
				// The bonus grows with the fraction of health already lost, scaled by 130. With 10
				// damage and 50 of 100 health left, the hit deals 10 + 0.5 × 1.3 × 100 = 75; an
				// unhurt enemy takes just 10.
				float hurtValue = damageToGive + (1f - other.gameObject.GetComponent<EnemyHealth>().currentHealth / other.gameObject.GetComponent<EnemyHealth>().health) * 1.3f * 100f;
				other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(hurtValue);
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
			// Base health is reduced directly through its field rather than through a damage
			// method.
			other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
			PlayBulletDestroy();
			UnityEngine.Object.Destroy(base.gameObject);
		}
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
