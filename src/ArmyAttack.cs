/*
 * Handles melee contact for a unit. While an enemy stays inside this trigger, the owning unit is
 * halted and the enemy is hurt, and a coroutine zeroes the damage so only one blow lands per
 * attackingDelayTime. Each physics step first releases the unit, and the trigger callback pins it
 * again if an enemy is still touching.
 */
using System;
using System.Collections;
using UnityEngine;

public class ArmyAttack : MonoBehaviour
{
	public GameObject armyComponent;

	public float hurtEnemyValue;

	public float tempHurtEnemyValue;

	public float tempSpeed;

	public GameObject attackingEffect;

	public float attackingDelayTime;

	private bool attackIsActive;

	public GameObject attackingEffectPosition;

	private bool colliderIsEmpty;

	private void Start()
	{
		// The saved damage and speed let the cooldown and the release step restore them.
		tempHurtEnemyValue = hurtEnemyValue;
		tempSpeed = armyComponent.GetComponent<ArmyHealth>().speed;
	}

	private void FixedUpdate()
	{
		// This is always true, so the unit is released every step; an enemy still in contact
		// re-freezes it in the same step's trigger callback.
		colliderIsEmpty = true;
		if (colliderIsEmpty)
		{
			armyComponent.GetComponent<ArmyHealth>().speed = tempSpeed;
			armyComponent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
			armyComponent.GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			colliderIsEmpty = false;
			// The coroutine below runs to its first yield at once, so this hit uses full damage
			// and later steps deal 0 until the delay ends. For example, with value 10 and a 1 s
			// delay, 10 lands now and the next 10 a second later.
			other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(hurtEnemyValue);
			armyComponent.GetComponent<ArmyHealth>().speed = 0f;
			armyComponent.GetComponent<Rigidbody2D>().isKinematic = true;
			armyComponent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
			StartCoroutine(AttackingParticleEffect());
		}
	}

	private IEnumerator AttackingParticleEffect()
	{
		// Calls made during the cooldown return without doing anything.
		if (!attackIsActive)
		{
			UnityEngine.Object.Instantiate(attackingEffect, attackingEffectPosition.transform.position, attackingEffectPosition.transform.rotation);
			hurtEnemyValue = 0f;
			attackIsActive = true;
			yield return new WaitForSeconds(attackingDelayTime);
			attackIsActive = false;
			hurtEnemyValue = tempHurtEnemyValue;
		}
	}
}
