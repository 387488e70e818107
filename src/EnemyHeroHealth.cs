/*
 * Tracks the enemy hero's health, mirrors it on a slider each frame, and deactivates the hero with
 * an explosion once it reaches zero. Near enemyHouse the hero heals in timed ticks. While
 * poisoned, it loses health on every unpaused frame until Detoxic clears the poison. OnEnable
 * restores full health and clears the poison, so a deactivated hero can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHeroHealth : MonoBehaviour {
	public float health;
	public float currentHealth;
	public GameObject EnemyDesWhiteStar;
	public Slider enemyHeroSlider;
	private bool healthIsRecovering;
	public GameObject enemyHouse;
	public bool toxicIsActive;
	public GameObject toxicEffect;
	private Coroutine detoxicRoutine;

	void Start () {
		currentHealth = health;
		enemyHeroSlider.maxValue = health;
		toxicIsActive = false;
		toxicEffect.SetActive (false);
	}

	void OnEnable () {
		currentHealth = health;
		enemyHeroSlider.maxValue = health;
		// Deactivating the object stops its coroutines, so the guard flag and the Detoxic handle
		// are reset here; otherwise healing and detox could never start again after reuse.
		healthIsRecovering = false;
		detoxicRoutine = null;
		toxicIsActive = false;
		toxicEffect.SetActive (false);
	}

	void Update () {
		enemyHeroSlider.value = currentHealth;

		if (currentHealth <= 0) {
			PlayExplosion ();
			this.gameObject.SetActive (false);
		} else {
			if (Vector2.Distance (this.transform.position, enemyHouse.transform.position) <= 7.0f) {
				// RecoverHealth is started on every frame the hero is in range, but it sets
				// healthIsRecovering before yielding, so only one heal runs per 3 seconds.
				StartCoroutine (RecoverHealth ());
			} else {
				// This clears the flag on EnemyHeroBehavior, which is a separate field from this
				// class's own healthIsRecovering.
				this.GetComponent<EnemyHeroBehavior> ().healthIsRecovering = false;
			}
			if (toxicIsActive) {
				toxicEffect.SetActive (true);
				if (PlayerPrefs.GetInt ("GameIsPaused") == 1) {
					return;
				}
				// Drains 3 per frame, so the total loss depends on frame rate; one 7-second
				// Detoxic runs per poison.
				currentHealth -= 3f;
				if (detoxicRoutine == null) {
					detoxicRoutine = StartCoroutine (Detoxic ());
				}
			}
		}
	}

	void PlayExplosion(){
		GameObject Des = Instantiate (EnemyDesWhiteStar);
		Des.transform.position = transform.position;
	}

	public void HurtEnemy(float damage){	
		currentHealth -= damage;
		this.GetComponent<EnemyHeroBehavior> ().heroIsAttackedNum += 1;
	}

	IEnumerator RecoverHealth () {
		if (!healthIsRecovering) {
			healthIsRecovering = true;
			// Example with health 200: each tick adds 10, capped at 200.
			if (currentHealth <= health) {
				currentHealth = Mathf.Min (currentHealth + health * 0.05f, health);
			} else {
				currentHealth = health;
			}
			yield return new WaitForSeconds (3f);
			healthIsRecovering = false;
		}
	}

	IEnumerator Detoxic () {
		yield return new WaitForSeconds (7f);
		toxicIsActive = false;
		toxicEffect.SetActive (false);
		detoxicRoutine = null;

	}
}
