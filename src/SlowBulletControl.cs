/*
 * Moves a slowing projectile forward along its own right axis, removes it when its lifetime runs
 * out, and on collision damages and slows enemies before spawning an impact effect and destroying
 * itself. Each frame, Update reads the active character's saved Armor, Wing and Body choices from
 * PlayerPrefs. When a choice matches a rule, Update multiplies damageToGive by that rule's bonus
 * once per bullet, and the *Added flags stop a bonus from being applied twice. Bonuses apply only
 * while the public *IsActivated flags are true. OnCollisionEnter2D uses whatever value
 * damageToGive has reached at the moment of impact.
 */
using UnityEngine;
using UnityEngine.Playables;

public class SlowBulletControl : MonoBehaviour
{
    /// <summary>
    /// Distance per second along the bullet's local right axis; Update scales it by Time.deltaTime
    /// so travel speed does not depend on frame rate.
    /// </summary>
    public float speed;
    /// <summary>
    /// Seconds left to live. Update counts it down and destroys the bullet at or below zero, so a
    /// value of zero or less removes the bullet on its first frame.
    /// </summary>
    public float bulletLifeTime;
    /// <summary>
    /// Base damage, multiplied in place by the equipment bonuses in Update; since this instance's
    /// value is changed, the hit deals the boosted amount.
    /// </summary>
    public float damageToGive;
    /// <summary>
    /// Effect prefab spawned by PlayBulletDestroy at the bullet's position and rotation whenever
    /// the bullet is removed.
    /// </summary>
    public GameObject bulletDestroy;

    /// <summary>
    /// Set once an armor bonus has been applied. Because all armor rules share this flag, at most
    /// one armor multiplier lands per bullet, even though Update checks every frame.
    /// </summary>
    bool attackAdded = false;
    public bool attackIsActivated = false;

    /// <summary>
    /// Wing bonus guard; the combined wing-and-body rules set this and bodyAttackAdded together so
    /// neither solo bonus can add on top.
    /// </summary>
    bool wingAttackAdded = false;
    public bool wingAttackIsActivated = false;

    bool bodyAttackAdded = false;
    public bool bodyAttackIsActivated = false;

    /// <summary>
    /// Found by tag in Start; when no object carries the Player tag it stays null, every bonus
    /// block is skipped and damageToGive keeps its base value.
    /// </summary>
    GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // Start overwrites the public activation flags with false, so a value set on the instance
        // before Start runs, such as right after Instantiate, does not survive; only values set
        // afterwards enable bonuses.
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
        // Destroy is deferred to the end of the frame, so on the frame the lifetime expires the
        // bullet still moves and runs the bonus checks below.
        bulletLifeTime -= Time.deltaTime;
        if(bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        // Transform.Translate defaults to local space, so the bullet travels along its own facing;
        // for example speed 10 at 60 fps moves it about 0.17 units per frame.
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        //---------------------------------PROBE----------------------------
        if(player != null)
        {
            // && binds tighter than ||, so each line pairs one character slot with that
            // character's own armor key. The expression may read players[2], so
            // PlayerController.players needs three entries. PlayerPrefs.GetInt returns 0 for a
            // missing key, which matches no rule. Armor 2 gives ×1.2, e.g. 10 becomes 12.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive *= 1.20f;
                    attackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Armor 8 gives a flat 60% increase, e.g. 10 becomes 16.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive *= 1.60f;
                    attackAdded = true;
                }
            }
        }
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    // Scales with the saved DeadEnemy count at 2% per kill from 1 to 20, e.g. 10
                    // kills turn 50 into 50 + 50*10*0.02 = 60; 20 kills reach ×1.4, the same cap
                    // used above 20.
                    if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
                    {
                        damageToGive += damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f;
                    }
                    else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
                    {
                        damageToGive *= 1.4f;
                    }
                    // Set even when DeadEnemy is 0 or negative, in which case the bullet takes no
                    // armor bonus and stops checking.
                    attackAdded = true;
                }
            }
        }

        //---------------FÜR KAPUZE----------------------------
        if (player != null)
        {
            // Wing 5 on its own, excluded when Body is 5 or 11 because those pairs have their own
            // combined rules below. The ×1.05 stacks on any armor bonus, e.g. 12 becomes 12.6.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11 || 
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    damageToGive *= 1.05f;
                    wingAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Wing 5 with Body 5 needs both activation flags and gives a single ×1.35 in place of
            // separate wing and body bonuses.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 5 || 
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 5 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 5)
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false &&
                    bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive *= 1.35f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                // Both flags give ×1.25; with only the wing flag active the wing gets its solo
                // ×1.05.
                if (wingAttackIsActivated == true && wingAttackAdded == false &&
                    bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive *= 1.25f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
                else if (wingAttackIsActivated == true && wingAttackAdded == false &&
                    bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    damageToGive *= 1.05f;
                    wingAttackAdded = true;
                }
            }
        }

        //---------------FÜR SCHÜRZE-------------------------
        if (player != null)
        {
            // Body 5 on its own, excluded when Wing is 5 or 12 since those pairs are handled by
            // the combined rules; gives ×1.3.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && (PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12) || 
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && (PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12) ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && (PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12))
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive *= 1.30f;
                    bodyAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Body 11 on its own under the same exclusions, giving ×1.2. The first line lacks the
            // parentheses the others use, but && precedence groups it the same way.
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12 || 
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 && (PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12) ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11 && (PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12))
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive *= 1.20f;
                    bodyAttackAdded = true;
                }
            }
        }

        //---------------FÜR REIHER------------------------
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11 || 
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
            {
                // wingAttackAdded is set before the roll, so the chance is drawn once per bullet
                // rather than every frame. Random.value lies in [0,1], so about 30% of bullets get
                // ×2 and the rest keep their damage.
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2;
                    }
                }
            }
        }
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
            {
                // Wing 12 with Body 5: one draw decides ×2.3 on a 30% roll, otherwise ×1.3. Both
                // flags are set first so the draw happens only once.
                if (wingAttackIsActivated == true && wingAttackAdded == false &&
                    bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2.3f;
                    }
                    else
                    {
                        damageToGive *= 1.30f;
                    }
                }
            }
        }
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                // Same scheme with Body 11: ×2.2 or ×1.2 when both flags are set; with only the
                // wing flag, ×2 or unchanged.
                if (wingAttackIsActivated == true && wingAttackAdded == false &&
                bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2.2f;
                    }
                    else
                    {
                        damageToGive *= 1.20f;
                    }
                }
                else if (wingAttackIsActivated == true && wingAttackAdded == false &&
                    bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2.0f;
                    }
                    else
                    {
                        damageToGive *= 1.00f;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each tag branch deals the damageToGive reached by the bonus checks so far. Tags not listed
    /// here leave the bullet alive.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            // Without an EnemyHealth component the bullet is still destroyed but deals no damage
            // and no slowing.
            if(other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
                other.gameObject.GetComponent<EnemyHealth>().SlowEnemySpeed();
            }
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        if (other.gameObject.tag == "EnemyHero")
        {
            if (other.gameObject.GetComponent<EnemyHeroHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            }
            // Hero health and hero slowing live on separate components, each checked on its own,
            // so either can be missing without blocking the other.
            if (other.gameObject.GetComponent<EnemyHeroBehavior>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroBehavior>().SlowEnemySpeed();
            }
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        if(other.gameObject.tag == "EnemyBase")
        {
            if(other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                // The base loses health by direct subtraction from baseHealth; nothing here clamps
                // it at zero.
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        // Tiles, walls and enemy houses only stop the bullet and show the impact effect.
        if(other.gameObject.tag == "Tile")
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        if(other.gameObject.tag == "Walls")
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
        if(other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }
    }
    void PlayBulletDestroy()
    {
        // Spawns at the bullet's current pose. Callers run it just before Destroy, and the effect
        // is a separate object that outlives the bullet.
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
