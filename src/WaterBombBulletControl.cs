/*
 * Keeps a bomb in place and, on a coroutine timer, swaps the bomb object for the bombExplode
 * object after one second, then destroys itself after one more. Alongside that, Update runs the
 * same PlayerPrefs-driven bonus checks as the projectile script, multiplying damageToGive once per
 * bonus group for the active character slot; the scaled value stays in the public field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterBombBulletControl : MonoBehaviour
{

	public float speed;

	public float bulletLifeTime;
	/// <summary>
	/// Multiplied in place by Update; every factor is at least 1, so a positive value only grows.
	/// </summary>
	public float damageToGive;
	public GameObject bulletDestroy;
	bool attackAdded;
	/// <summary>
	/// Cleared in Start, so no bonus applies until these public flags are set true after that.
	/// </summary>
	public bool attackIsActivated;
	bool wingAttackAdded;
	public bool wingAttackIsActivated;
	bool bodyAttackAdded;
	public bool bodyAttackIsActivated;

	GameObject player;
	public GameObject bomb;
	public GameObject bombExplode;

	// Use this for initialization
	void Start()
	{
		// Update reads players[0] to players[2] of this object's PlayerController each frame.
		player = GameObject.FindGameObjectWithTag("Player");

		attackAdded = false;
		attackIsActivated = false;
		bodyAttackIsActivated = false;
		bodyAttackAdded = false;

		wingAttackAdded = false;
		wingAttackIsActivated = false;

		// Hidden first so the explosion only appears when the timer fires.
		bombExplode.SetActive(false);
		// Multiplying by 0 gives a zero vector, so this call does not move the object.
		transform.Translate(Vector2.right * 0 * Time.deltaTime);
		// The timer runs as a coroutine on this object, independent of Update's bonus checks.
		StartCoroutine(WaterBomb());
	}

	// Update is called once per frame
	void Update()
	{

		// Armor 2
		if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2 ||
			player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2 ||
			player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
		{
			// Each armor test means "this slot is active and its armor key matches", since &&
			// binds tighter than ||. Armor 2: 1.2x, 10 to 12; armor 8 below: 1.6x.
			if (attackIsActivated == true && attackAdded == false)
			{
				damageToGive = damageToGive * 1.2f;
				attackAdded = true;
			}
		}
		// Armor 8
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8)
		{
			if (attackIsActivated == true && attackAdded == false)
			{
				damageToGive = damageToGive * 1.6f;
				attackAdded = true;
			}
		}
		// Armor 9
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9)
		{
			if (attackIsActivated == true && attackAdded == false)
			{
				// Kills 1 to 20 add 2% each (8 kills: 10 becomes 11.6); over 20 the factor is
				// fixed at 1.4; zero still latches attackAdded with no change.
				if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
				{
					damageToGive = damageToGive + (damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f);
				}
				else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
				{
					damageToGive = damageToGive * 1.4f;
				}
				attackAdded = true;
			}
		}

		// Wing 5, Body None
		if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11 ||
			player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11 ||
			player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
		{
			// Runs after the armor chain, so factors multiply: armor 8 and wing 5 turn 10 into 10
			// * 1.6 * 1.05 = 16.8.
			if (wingAttackIsActivated == true && wingAttackAdded == false)
			{
				damageToGive = damageToGive * 1.05f;
				wingAttackAdded = true;
			}
		}
		// Wing 5, Body 5
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 5 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 5 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 5)
		{
			// Combined bonuses need both flags set in the same frame and neither latched;
			// otherwise the branch waits.
			if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.35f;
				wingAttackAdded = true;
				bodyAttackAdded = true;
			}
		}
		// Wing 5, Body 11
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
		{
			// Here only both flags together apply 1.25; the wing flag alone leaves damage
			// unchanged in this branch.
			if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.25f;
				wingAttackAdded = true;
				bodyAttackAdded = true;
			}
		}


		// Body 5, Wing None
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
		{
			// Body 5 only counts here when the wing is neither 5 nor 12; those pairings have their
			// own branches.
			if (bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.3f;
				bodyAttackAdded = true;
			}
		}
		// Body 11, Wing None
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
		{
			if (bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.2f;
				bodyAttackAdded = true;
			}
		}


		// Wing 12, Body None
		if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11 ||
			player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11 ||
			player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
		{
			// A new if, so the wing 12 chain is evaluated each frame as well. Latching before the
			// roll gives one 30% chance per bomb to double damage.
			if (wingAttackIsActivated == true && wingAttackAdded == false)
			{
				wingAttackAdded = true;
				if (UnityEngine.Random.value <= 0.3f)
				{
					damageToGive = damageToGive * 2.0f;
				}
			}
		}
		// Wing 12, Body 5
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
		{
			// Single roll with body 5: 2.3x on success, 1.3x otherwise (10 becomes 23 or 13).
			if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				wingAttackAdded = true;
				bodyAttackAdded = true;
				if (UnityEngine.Random.value <= 0.3f)
				{
					damageToGive = damageToGive * 2.3f;
				}
				else
				{
					damageToGive = damageToGive * 1.3f;
				}
			}
		}
		// Wing 12, Body 11
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11)
		{
			// With body 11 both flags are needed; the roll gives 2.2x or 1.2x.
			if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				wingAttackAdded = true;
				bodyAttackAdded = true;
				if (UnityEngine.Random.value <= 0.3f)
				{
					damageToGive = damageToGive * 2.2f;
				}
				else
				{
					damageToGive = damageToGive * 1.2f;
				}
			}
		}
	}

	// TIMER
	private IEnumerator WaterBomb()
	{
		// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shortens both
		// delays.
		yield return new WaitForSeconds(1);

		// Explode
		if (bomb != null)
		{
			// If bomb is unassigned or already destroyed the swap is skipped, but the object is
			// still destroyed a second later.
			bomb.SetActive(false);
			bombExplode.SetActive(true);

		}
		// The explosion object stays visible for this second before removal.
		yield return new WaitForSeconds(1);

		// Two seconds after Start; children of this object, such as bombExplode if it is one, go
		// with it.
		Destroy(gameObject);

	}

}
