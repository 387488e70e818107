/*
 * Drives a friendly unit: it tracks health, steers by pushing its Rigidbody2D toward a target, and
 * carries slow, freeze and poison states. ArmyRadar feeds nearby enemies into chaseObject, and the
 * first entry is chased until it is within armyToObjectDistance, where the unit stops pushing and
 * turns on its ArmyFire. With no targets the unit heads for the EnemyHouse, and while an
 * EnemyShadowNinja clone exists every unit goes after that instead. Other scripts set the status
 * flags, FixedUpdate turns each flag change into speed and visual changes, and coroutines clear
 * the flags later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;

public class ArmyHealth : MonoBehaviour
{
	public List<GameObject> chaseObject = new List<GameObject>();

	public float startHealth;

	public float currentHealth;

	public GameObject armyDeathParticle;

	public float hurtEnemyValue;

	private float tempHurtEnemyValue;

	public GameObject armyAttack;

	public float armyToObjectDistance;

	private GameObject enemyHero;

	public GameObject attackingEffect;

	public float attackingDelayTime;

	private bool attackIsActive;

	public GameObject attackingEffectPosition;

	private Vector2 player_direction;

	private float xdif;

	private float ydif;

	public float speed;

	public float rotationSpeed;

	public Vector3 vectorToTarget;

	private bool slowIsActive;

	private string lastHit;

	public GameObject zombie;

	public bool slowDownIsActive;

	private float tempSpeed;

	private bool slowed;

	public bool frozenIsActive;

	private bool freezed;

	public bool toxicIsActive;

	private Coroutine detoxicRoutine;

	public GameObject frozenSprite;

	public GameObject toxicEffect;

	private SpawnController spawnEffect;

	public GameObject army4HPEffect;

	public bool army4HPEffectIsActive;

	public GameObject enemyOrigin;

	/// <summary>
	/// This is static, so every unit shares it and it is never decremented.
	/// </summary>
	private static int armyNum;

	private void Start()
	{
		spawnEffect = GameObject.Find("SpawnController").GetComponent<SpawnController>();
		currentHealth = startHealth;
		enemyHero = GameObject.FindGameObjectWithTag("EnemyHero");
		slowDownIsActive = false;
		tempSpeed = speed;
		slowed = false;
		freezed = false;
		slowIsActive = false;
		tempHurtEnemyValue = hurtEnemyValue;
		frozenIsActive = false;
		frozenSprite.SetActive(false);
		toxicIsActive = false;
		toxicEffect.SetActive(false);
		army4HPEffect.SetActive(false);
		armyNum++;
		// Adds the count to the sprite's sorting order so later units draw above earlier ones; for
		// example, base order 5 on the third unit gives 8.
		base.gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder = base.gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder + armyNum;
		// Firing stays off until FixedUpdate finds a target in range.
		if (base.GetComponent<ArmyFire>() != null)
		{
			base.GetComponent<ArmyFire>().enabled = false;
		}
	}

	private void Update()
	{
		// Rescans the pathfinding graph over this unit's collider every frame; stretching the
		// bounds along z lets the flat 2D box reach the graph at any depth.
		Bounds bounds = GetComponent<Collider2D>().bounds;
		bounds.Expand(Vector3.forward * 1000f);
		GraphUpdateObject graphUpdateObject = new GraphUpdateObject(bounds);
		AstarPath.active.UpdateGraphs(graphUpdateObject);
		if (currentHealth <= 0f)
		{
			PlayExplosion();
			UnityEngine.Object.Destroy(base.gameObject);
			// Destroy takes effect at the end of the frame, so the position is still valid here. A
			// unit last hit by an Enemy9SpawnBullet leaves an enemyOrigin behind four times in
			// five.
			if (lastHit == "Enemy9SpawnBullet" && (double)UnityEngine.Random.value <= 0.8)
			{
				UnityEngine.Object.Instantiate(enemyOrigin, base.gameObject.transform.position, base.gameObject.transform.rotation);
			}
		}
	}

	private void FixedUpdate()
	{
		// A frozen unit gets no steering or push at all.
		if (!frozenIsActive)
		{
			if (GameObject.Find("EnemyShadowNinja(Clone)") == null)
			{
				enemyHero = GameObject.FindGameObjectWithTag("EnemyHero");
				GameObject enemyHouse = GameObject.FindGameObjectWithTag("EnemyHouse");
				// Movement stops once the stored GameOver value is anything other than 0.
				if (PlayerPrefs.GetInt("GameOver") == 0)
				{
					// Destroyed objects compare equal to null in Unity, so this drops targets that
					// died while still listed.
					chaseObject.RemoveAll((GameObject item) => item == null);
					if (chaseObject.Any())
					{
						if (chaseObject[0] != null)
						{
							chaseObject.Sort((GameObject x, GameObject y) => Vector3.Distance(base.transform.position, x.transform.position).CompareTo(Vector3.Distance(base.transform.position, y.transform.position)));
						}
						// Only an inactive first entry is dropped each step, and the list may then
						// be empty, which is why the checks below test it again.
						if (!chaseObject[0].activeSelf)
						{
							chaseObject.RemoveAt(0);
						}
						// These two kinds never stop to shoot; they keep pushing into the first
						// target.
						if (base.gameObject.name == "Army16Suicide(Clone)" || base.gameObject.name == "Army15SlowDown(Clone)")
						{
							if (chaseObject.Any())
							{
								vectorToTarget = chaseObject[0].transform.position - base.transform.position;
								// Atan2 returns radians and Rad2Deg converts them to degrees, so
								// a target straight above gives 90. Slerp then turns the unit only
								// part of the way each step, scaled by rotationSpeed.
								float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
								Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
								base.transform.rotation = Quaternion.Slerp(base.transform.rotation, q, Time.deltaTime * rotationSpeed);
								GetComponent<Rigidbody2D>().AddForce(vectorToTarget.normalized * speed);
							}
						}
						else if (chaseObject.Any())
						{
							// Outside range, the unit pushes toward the target with firing off.
							// Inside range, it keeps aiming, stops adding force and fires.
							if (Vector3.Distance(base.transform.position, chaseObject[0].transform.position) > armyToObjectDistance)
							{
								base.GetComponent<ArmyFire>().enabled = false;
								vectorToTarget = chaseObject[0].transform.position - base.transform.position;
								float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
								Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
								base.transform.rotation = Quaternion.Slerp(base.transform.rotation, q, Time.deltaTime * rotationSpeed);
								GetComponent<Rigidbody2D>().AddForce(vectorToTarget.normalized * speed);
							}
							else if (Vector3.Distance(base.transform.position, chaseObject[0].transform.position) <= armyToObjectDistance)
							{
								base.GetComponent<ArmyFire>().enabled = true;
								vectorToTarget = chaseObject[0].transform.position - base.transform.position;
								float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
								Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
								base.transform.rotation = Quaternion.Slerp(base.transform.rotation, q, Time.deltaTime * rotationSpeed);
							}
						}
					}
					else
					{
						if (base.GetComponent<ArmyFire>() != null)
						{
							base.GetComponent<ArmyFire>().enabled = false;
						}
						// With nothing to chase, firing is turned off and the unit steers toward
						// the EnemyHouse found this step.
						xdif = enemyHouse.transform.position.x - base.transform.position.x;
						ydif = enemyHouse.transform.position.y - base.transform.position.y;
						Vector2 houseDirection = new Vector2(xdif, ydif);
						float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
						Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
						base.transform.rotation = Quaternion.Slerp(base.transform.rotation, q, rotationSpeed * Time.deltaTime);
						GetComponent<Rigidbody2D>().AddForce(houseDirection.normalized * speed);
					}
				}
			}
			else
			{
				xdif = GameObject.Find("EnemyShadowNinja(Clone)").transform.position.x - base.transform.position.x;
				ydif = GameObject.Find("EnemyShadowNinja(Clone)").transform.position.y - base.transform.position.y;
				player_direction = new Vector2(xdif, ydif);
				float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
				Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
				base.transform.rotation = Quaternion.Lerp(base.transform.rotation, q, rotationSpeed * Time.deltaTime);
				GetComponent<Rigidbody2D>().AddForce(player_direction.normalized * speed);
			}
		}
		// Halves speed once per slow, so 4 becomes 2, and restores the Start speed when the slow
		// ends; neither branch runs while frozen.
		if (slowDownIsActive && !slowed && !frozenIsActive)
		{
			speed *= 0.5f;
			slowed = true;
		}
		else if (!slowDownIsActive && slowed && !frozenIsActive)
		{
			speed = tempSpeed;
			slowed = false;
		}
		if (frozenIsActive && !freezed)
		{
			// Freezing zeroes speed, pauses the animation and shows the frozen sprite.
			// DefrostProcedure clears the flag after three seconds, and the branch below undoes
			// each of these changes.
			speed = 0f;
			freezed = true;
			base.gameObject.GetComponentInChildren<Animator>().speed = 0f;
			frozenSprite.SetActive(true);
			base.gameObject.GetComponent<Rigidbody2D>().freezeRotation = true;
			StartCoroutine(DefrostProcedure());
		}
		else if (!frozenIsActive && freezed)
		{
			speed = slowed ? tempSpeed * 0.5f : tempSpeed;
			freezed = false;
			base.gameObject.GetComponentInChildren<Animator>().speed = 1f;
			base.gameObject.GetComponent<Rigidbody2D>().freezeRotation = false;
			frozenSprite.SetActive(false);
		}
		if (toxicIsActive)
		{
			toxicEffect.SetActive(true);
			if (PlayerPrefs.GetInt("GameIsPaused") == 1)
			{
				return;
			}
			// Takes 0.5 health every physics step while poisoned and starts one Detoxic per
			// poison, which clears the flag seven seconds after poisoning; a paused game skips
			// both the damage and the timer.
			currentHealth -= 0.5f;
			if (detoxicRoutine == null)
			{
				detoxicRoutine = StartCoroutine(Detoxic());
			}
		}
	}

	/// <summary>
	/// HurtEnemy and HurtArmy both just subtract; Update handles death.
	/// </summary>
	public void HurtEnemy(float damage)
	{
		currentHealth -= damage;
	}

	public void PlayExplosion()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(armyDeathParticle);
		gameObject.transform.position = base.transform.position;
	}

	/// <summary>
	/// Repeat calls during the six seconds are ignored, so slows neither stack nor extend.
	/// </summary>
	public void SlowArmySpeed()
	{
		if (!slowDownIsActive)
		{
			slowDownIsActive = true;
			StartCoroutine(SlowDownFinish());
		}
	}

	/// <summary>
	/// Resets speed only when neither slow nor freeze is on, so it cannot cancel those states.
	/// </summary>
	public void NormalArmySpeed()
	{
		if (!slowDownIsActive && !frozenIsActive)
		{
			speed = tempSpeed;
			slowIsActive = false;
		}
		else
		{
			slowIsActive = false;
		}
	}

	public void HurtArmy(float damage)
	{
		currentHealth -= damage;
	}

	/// <summary>
	/// Records what touched the unit last, which decides the spawn drop on death.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "EnemyBullet")
		{
			lastHit = "EnemyBullet";
		}
		else if (other.gameObject.tag == "Enemy9SpawnBullet")
		{
			lastHit = "Enemy9SpawnBullet";
		}
		else
		{
			lastHit = "NotBullet";
		}
		// Touching the enemy house or a Base destroys the unit with its death effect; the stay
		// handler covers EnemyHouse and EnemyBase.
		if (other.gameObject.tag == "EnemyHouse" || other.gameObject.tag == "Base")
		{
			PlayExplosion();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnCollisionStay2D(Collision2D other)
	{
		if (other.gameObject.tag == "EnemyHouse" || other.gameObject.tag == "EnemyBase")
		{
			PlayExplosion();
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else if (other.gameObject.tag == "Enemy")
		{
		}
	}

	private void OnCollisionExit2D(Collision2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			// Resets speed, keeping the halving of an active slow.
			speed = slowed ? tempSpeed * 0.5f : tempSpeed;
		}
	}

	public void EnemyDetected(GameObject enemyObject)
	{
		// Duplicates are kept, and the Remove below takes out only one occurrence.
		chaseObject.Add(enemyObject);
	}

	public void EnemyEliminated(GameObject enemyObject)
	{
		chaseObject.Remove(enemyObject);
	}

	/// <summary>
	/// Starts another three-second timer, and any timer already running may clear the flag first.
	/// </summary>
	public void Defrost()
	{
		StartCoroutine(DefrostProcedure());
	}

	private IEnumerator DefrostProcedure()
	{
		yield return new WaitForSeconds(3f);
		frozenIsActive = false;
	}

	private IEnumerator Detoxic()
	{
		yield return new WaitForSeconds(7f);
		toxicIsActive = false;
		toxicEffect.SetActive(false);
		detoxicRoutine = null;
	}

	private IEnumerator SlowDownFinish()
	{
		if (slowDownIsActive)
		{
			yield return new WaitForSeconds(6f);
			slowDownIsActive = false;
		}
	}
}
