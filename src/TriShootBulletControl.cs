/*
 * Moves a projectile along its local right axis, counts down its lifetime, and on contact either
 * hurts an enemy target or just disappears, spawning the bulletDestroy effect either way. Every
 * frame Update checks which of three character slots is active on the Player-tagged object, reads
 * that slot's Armor, Wing and Body values from PlayerPrefs, and multiplies damageToGive by the
 * matching bonus. Each bonus waits for its public IsActivated flag and is then latched by its
 * private Added flag, so it compounds at most once per bullet.
 */
using UnityEngine;

public class TriShootBulletControl : MonoBehaviour
{

	public float speed;

	/// <summary>
	/// Seconds left before the bullet removes itself; Update subtracts the frame time.
	/// </summary>
	public float bulletLifeTime;
	/// <summary>
	/// Base damage from the Inspector; Update multiplies it in place, so the value read at impact
	/// includes every bonus already applied.
	/// </summary>
	public float damageToGive;
	public GameObject bulletDestroy;
	bool attackAdded;
	/// <summary>
	/// The IsActivated flags are public and cleared in Start; bonuses stay off until they are set
	/// true after that.
	/// </summary>
	public bool attackIsActivated;
	bool wingAttackAdded;
	public bool wingAttackIsActivated;
	bool bodyAttackAdded;
	public bool bodyAttackIsActivated;

	GameObject player;

	// Use this for initialization
	void Start()
	{
		// Update reads up to players[2] from this object's PlayerController every frame, so the
		// first Player-tagged object found needs that component and array.
		player = GameObject.FindGameObjectWithTag("Player");





		attackAdded = false;
		attackIsActivated = false;
		bodyAttackIsActivated = false;
		bodyAttackAdded = false;

		wingAttackAdded = false;
		wingAttackIsActivated = false;
	}

	// Update is called once per frame
	void Update()
	{
		bulletLifeTime -= Time.deltaTime;
		// When time runs out the effect is spawned and the object destroyed; Destroy takes effect
		// at frame end, so the rest of this Update still runs.
		if (bulletLifeTime <= 0)
		{
			PlayBulletDestroy();
			Destroy(gameObject);
		}

		// Translate works in local space, so the bullet follows its spawn rotation: speed 10 at
		// 0.02 s per frame moves it 0.2 units.
		transform.Translate(Vector2.right * speed * Time.deltaTime);

		// Armor 2
		if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2 ||
			player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2 ||
			player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
		{
			// && binds tighter than ||, so each armor test reads as "this slot is active and its
			// own armor key matches". Armor 2 scales damage by 1.2, e.g. 10 to 12.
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
				// Armor 9 scales with the saved DeadEnemy count: 1 to 20 kills add 2% each, so 15
				// kills turn 10 into 10 + 10*15*0.02 = 13; above 20 it stays at 1.4x, the 20-kill
				// value.
				if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
				{
					damageToGive = damageToGive + (damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f);
				}
				else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
				{
					damageToGive = damageToGive * 1.4f;
				}
				// Set even when DeadEnemy is 0 or negative, so the bonus is used up without
				// changing damage.
				attackAdded = true;
			}
		}

		// Wing 5, Body None
		if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11 ||
			player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11 ||
			player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
		{
			// This chain runs after the armor chain, so factors compound: armor 2 plus this 1.05
			// gives 10 * 1.2 * 1.05 = 12.6.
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
			// The combined 1.35 needs both flags true in the same frame; with only one set, this
			// branch does nothing.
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
			// Both flags give 1.25; wing alone gives 1.05 and latches only the wing, after which
			// the combined case can no longer match because it needs wingAttackAdded false.
			if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.25f;
				wingAttackAdded = true;
				bodyAttackAdded = true;
			}
			else if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
			{
				damageToGive = damageToGive * 1.05f;
				wingAttackAdded = true;
			}
		}


		// Body 5, Wing None
		else if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12 ||
				 player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
		{
			// Body 5 alone gives 1.3; pairings with wing 5 or 12 are handled by their own branches
			// instead.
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
			// A separate if, so the wing 12 chain is checked alongside the one above. Latching
			// before the roll gives one roll per bullet: Random.value at or below 0.3 doubles
			// damage.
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
			// One roll decides: 10 becomes 23 on success, 13 otherwise.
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
			// With body 11: 2.2 or 1.2 on one roll; if only the wing flag is set, the branch below
			// rolls for 2.0 or leaves damage unchanged.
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
			else if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
			{
				wingAttackAdded = true;
				if (UnityEngine.Random.value <= 0.3f)
				{
					damageToGive = damageToGive * 2.0f;
				}
				else
				{
					damageToGive = damageToGive * 1.0f;
				}
			}
		}
	}

	// Collide Enemy
	void OnCollisionEnter2D(Collision2D other)
	{
		// Tags are tested without else and every listed tag destroys the bullet; only the three
		// enemy tags deal damage, using damageToGive as it stands at impact.
		if (other.gameObject.tag == "Enemy")
		{
			other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
			PlayBulletDestroy();
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "EnemyHero")
		{
			other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
			PlayBulletDestroy();
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "EnemyBase")
		{
			other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
			PlayBulletDestroy();
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "Tile")
		{
			PlayBulletDestroy();
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "Walls")
		{
			PlayBulletDestroy();
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "EnemyHouse")
		{
			PlayBulletDestroy();
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Spawns the impact effect at the bullet's current position and rotation; each removal path
	/// calls it before Destroy.
	/// </summary>
	void PlayBulletDestroy()
	{
		Instantiate(bulletDestroy, transform.position, transform.rotation);
	}

}
