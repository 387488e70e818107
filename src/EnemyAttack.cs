/*
 * Halts enemyComponent and damages whatever tagged "Army" or "Player" stays inside this trigger.
 * Halting means setting EnemyHealth.speed to 0, making the body kinematic and freezing its
 * position and rotation. FixedUpdate undoes all of this on every physics step using tempSpeed,
 * which Start saves. AttackingParticleEffect spawns attackingEffect and sets hurtValue to 0 for
 * attackingDelayTime seconds, then restores it from tempHurtValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

    public GameObject enemyComponent;
    public float hurtValue;
    
    public float tempHurtValue;
    public float tempSpeed;
    public GameObject attackingEffect;
    public float attackingDelayTime;
    private bool colliderIsEmpty;

    private bool attackIsActive;
    public GameObject attackingEffectPosition;
    void Start()
    {
        tempHurtValue = hurtValue;
        tempSpeed = enemyComponent.GetComponent<EnemyHealth>().speed;
        
    }
    private void FixedUpdate()
    {
        // The release runs on every physics step. Trigger callbacks come after FixedUpdate within
        // a step, so OnTriggerStay2D freezes the enemy again for as long as the contact lasts.
        colliderIsEmpty = true;
        if (colliderIsEmpty)
        {
            enemyComponent.GetComponent<EnemyHealth>().speed = tempSpeed;
            enemyComponent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            enemyComponent.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Army")
        {
            colliderIsEmpty = false;
            // The first stay call deals full damage, because the coroutine only zeroes hurtValue
            // after this line. For example, with a hurtValue of 10, later calls deal 0 until
            // attackingDelayTime has passed.
            other.gameObject.GetComponent<ArmyHealth>().HurtArmy(hurtValue);
            enemyComponent.GetComponent<EnemyHealth>().speed = 0;
            enemyComponent.GetComponent<Rigidbody2D>().isKinematic = true;
            enemyComponent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            StartCoroutine(AttackingParticleEffect());
            
        }

        else if (other.gameObject.tag == "Player")
        {
            colliderIsEmpty = false;
            // Player damage is skipped outright while an attack window is open, instead of relying
            // on the zeroed hurtValue.
            if (!attackIsActive)
            {
                other.gameObject.GetComponent<PlayerController>().TakeDamage(hurtValue);
            }
            enemyComponent.GetComponent<EnemyHealth>().speed = 0;
            enemyComponent.GetComponent<Rigidbody2D>().isKinematic = true;
            enemyComponent.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
            StartCoroutine(AttackingParticleEffect());
        }
    }
    IEnumerator AttackingParticleEffect()
    {
        // A call made while attackIsActive is true does nothing, so repeated stay calls give one
        // effect per window.
        if (!attackIsActive)
        {
            Instantiate(attackingEffect, attackingEffectPosition.transform.position, attackingEffectPosition.transform.rotation);
            hurtValue = 0;
            attackIsActive = true;
            yield return new WaitForSeconds(attackingDelayTime);
            attackIsActive = false;
            hurtValue = tempHurtValue;
        }    
    }
}
