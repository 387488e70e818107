/*
 * Steers a projectile toward the nearest enemy-tagged object on each physics step, removes it when
 * its lifetime runs out, and deals damage on contact. FixedUpdate counts down the lifetime,
 * refills or prunes the target list, turns toward the closest entry and moves along the bullet's
 * local right axis. It then runs equipment checks that read PlayerPrefs for the active one of
 * three player characters and multiply damageToGive in place. The private added flags limit each
 * bonus group to one application per bullet. OnCollisionEnter2D passes the accumulated damage to
 * the hit object's health component and removes the bullet through PlayBulletDestroy and Destroy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AimingBulletControl : MonoBehaviour
{
    /// <summary>
    /// Serves both as movement in units per second and as the turn-rate factor for the Slerp toward
    /// the target.
    /// </summary>
    public float speed;
    /// <summary>
    /// Holds the candidate targets. FixedUpdate prunes it every step and sorts it so that index 0
    /// is the nearest target.
    /// </summary>
    public List<GameObject> enemyList = new List<GameObject>();
    /// <summary>
    /// Seconds left before the bullet removes itself. FixedUpdate counts it down.
    /// </summary>
    public float bulletLifeTime;
    /// <summary>
    /// Base damage. The equipment checks multiply it in place, so the value read on collision
    /// already includes any bonuses.
    /// </summary>
    public float damageToGive;
    public GameObject bulletDestroy;
    /// <summary>
    /// Guards the armor bonus group. Once one armor rule has applied, the later armor checks see
    /// true and skip, so only the first matching armor bonus counts.
    /// </summary>
    private bool attackAdded;
    /// <summary>
    /// Start resets this to false, so armor bonuses apply only if it is set to true after Start
    /// runs. The next FixedUpdate then applies the bonus.
    /// </summary>
    public bool attackIsActivated;

    /// <summary>
    /// The wing and body guards work like attackAdded. The combined wing-and-body rules set both
    /// guards at once, so neither single rule can stack on top of them.
    /// </summary>
    private bool wingAttackAdded;
    public bool wingAttackIsActivated;
    private bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Looked up once by the Player tag. Every bonus check is skipped while it is null.
    /// </summary>
    GameObject player;
    Vector3 vectorToTarget;

    // Use this for initialization
    void Start()
    {
        // Returns null when no object carries the tag, and the null checks in FixedUpdate rely on
        // that.
        player = GameObject.FindGameObjectWithTag("Player");
        attackAdded = false;
        attackIsActivated = false;
        bodyAttackIsActivated = false;
        bodyAttackAdded = false;
        wingAttackAdded = false;
        wingAttackIsActivated = false;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so the lifetime drains by
        // one physics step per call.
        bulletLifeTime -= Time.deltaTime; 
        if (bulletLifeTime <= 0f)
        {
            // Destroy takes effect at the end of the frame, so the component is disabled and the
            // step ends here once the lifetime expires.
            PlayBulletDestroy();
            Destroy(gameObject);
            enabled = false;
            return;
        }
        // The list is refilled only when it is empty, so enemies spawned later are not picked up
        // until every listed one is gone. With no target at all, the bullet flies straight ahead.
        if (!(enemyList.Any()))
        {
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
            // FindGameObjectWithTag returns null when no EnemyHero exists. That null entry is
            // removed by the RemoveAll below.
            enemyList.Add(GameObject.FindGameObjectWithTag("EnemyHero"));
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("EnemyBase"));
        }
        // Destroyed Unity objects compare equal to null, so this also drops targets killed since
        // the last step. That keeps the sort from reading a dead transform.
        enemyList.RemoveAll(item => item == null);
        if (enemyList.Any())
        {
            // Sorts ascending by distance from the bullet, so enemyList[0] is the nearest target.
            // Distances are recomputed on every comparison.
            enemyList.Sort(delegate(GameObject x, GameObject y)
            {
                return Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position));
            });
            if (enemyList.Any())
            {
                vectorToTarget = enemyList[0].transform.position - transform.position;
                // Atan2 of the offset gives the heading in degrees around Z. A target straight
                // above gives 90, and one straight to the left gives 180.
                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                // Slerp moves only part of the way each step. With speed 10 and a 0.02 s step the
                // fraction is 0.2, so the bullet curves rather than snapping. A fraction of 1 or
                // more turns it fully.
                transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * speed);
                // Translate works in local space by default, so the bullet moves along its current
                // heading, not straight at the target.
                transform.Translate(Vector2.right * speed * Time.deltaTime);
            }
        }
        else
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
        }

        if (player != null)
        {
            // Elements 0, 1 and 2 of players pair with the keys without a prefix, with CH2 and
            // with CH3. The bonus applies when the active character's stored armor value matches,
            // and here damage 10 becomes 12.
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Armor") == 2
            || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Armor") == 2
            || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Armor") == 2)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive = (damageToGive * 1.2f);
                    attackAdded = true;
                }
            }
        }

        if (player != null)
        {
            // Runs the same armor check for value 8, where damage 10 becomes 16. It shares
            // attackAdded with the other armor checks, so only one of them can fire.
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Armor") == 8
             || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Armor") == 8
             || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Armor") == 8)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive = (damageToGive * 1.6f);
                    attackAdded = true;
                }
            }
        }

        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Armor") == 9
            || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Armor") == 9
            || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Armor") == 9)
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    // Scales with the stored DeadEnemy count at 2% per kill up to 20, so 10 kills
                    // turn 10 damage into 12. Above 20 the bonus is a flat 40%, so 10 becomes 14.
                    // A count of 0 or less leaves damage unchanged but still sets attackAdded.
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
        }

        if (player != null)
        {
            // Handles wing 5 with a body other than 5 or 11, a 5% bonus that turns 10 into 10.5.
            // Bodies 5 and 11 are left to the combined rules below.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 5 && 
                ((PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11)))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 5 && 
                ((PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 5 && 
                ((PlayerPrefs.GetInt("CH3Body") != 5) && (PlayerPrefs.GetInt("CH3Body") != 11))))
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.05f);
                    wingAttackAdded = true;
                }
            }
        }

        if (player != null)
        {
            // Wing 5 with body 5 needs both flags active and unused. Damage 10 becomes 13.5, and
            // both guards are set.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 5 && 
                (PlayerPrefs.GetInt("Body") == 5)) 
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 5 && 
                (PlayerPrefs.GetInt("CH2Body") == 5)) 
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 5 && 
                (PlayerPrefs.GetInt("CH3Body") == 5)))
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.35f);
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
            }
        }

        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 5 && 
                (PlayerPrefs.GetInt("Body") == 11))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 5 && 
                (PlayerPrefs.GetInt("CH2Body") == 11)) 
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 5 && 
                (PlayerPrefs.GetInt("CH3Body") == 11)))
            {
                // Wing 5 with body 11 gives 25% when both flags are set. When only the wing flag
                // is set, the plain 5% wing bonus applies instead.
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.25f);
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
                else if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.05f);
                    wingAttackAdded = true;
                }
            }
        }

        if (player != null)
        {
            // Handles body 5 alone, meaning the wing is neither 5 nor 12. Damage 10 becomes 13.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 5 && 
                (PlayerPrefs.GetInt("Wing") != 5) && (PlayerPrefs.GetInt("Wing") != 12))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 5 && 
                (PlayerPrefs.GetInt("CH2Wing") != 5) && (PlayerPrefs.GetInt("CH2Wing") != 12))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 5 && 
                (PlayerPrefs.GetInt("CH3Wing") != 5) && (PlayerPrefs.GetInt("CH3Wing") != 12)))
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.3f);
                    bodyAttackAdded = true;
                }
            }
        }

        if (player != null)
        {
            // Handles body 11 under the same wing exclusion. Damage 10 becomes 12.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 11 && 
                (PlayerPrefs.GetInt("Wing") != 5) && (PlayerPrefs.GetInt("Wing") != 12))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 11 && 
                (PlayerPrefs.GetInt("CH2Wing") != 5) && (PlayerPrefs.GetInt("CH2Wing") != 12))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 11 && 
                (PlayerPrefs.GetInt("CH3Wing") != 5) && (PlayerPrefs.GetInt("CH3Wing") != 12)))
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = (damageToGive * 1.2f);
                    bodyAttackAdded = true;
                }
            }
        }

        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 12 &&
                ((PlayerPrefs.GetInt("Body") != 5) && (PlayerPrefs.GetInt("Body") != 11)))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH2Body") != 5) && (PlayerPrefs.GetInt("CH2Body") != 11)))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH3Body") != 5) && (PlayerPrefs.GetInt("CH3Body") != 11))))
            {
                // Handles wing 12 alone. The guard is set before the roll, so the roughly 30%
                // chance of doubling is rolled only once per bullet, and a miss leaves damage
                // unchanged.
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive = (damageToGive * 2.0f);
                    }
                }
            }
        }

        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 12 &&
                ((PlayerPrefs.GetInt("Body") == 5)))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH2Body") == 5)))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH3Body") == 5))))
            {
                // Wing 12 with body 5 uses one roll to choose between 2.3 and 1.3 times, so 10
                // becomes 23 or 13.
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive = (damageToGive * 2.3f);
                    }
                    else
                    {
                        damageToGive = (damageToGive * 1.3f);
                    }
                }
            }
        }

        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 12 &&
                ((PlayerPrefs.GetInt("Body") == 11)))
            || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH2Body") == 11)))
            || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 12 &&
                ((PlayerPrefs.GetInt("CH3Body") == 11))))
            {
                // Wing 12 with body 11 gives 2.2 or 1.2 times when both flags are set, or 2 or 1
                // times when only the wing flag is set.
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive = (damageToGive * 2.2f);
                    }
                    else
                    {
                        damageToGive = (damageToGive * 1.2f);
                    }
                }
                else if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive = (damageToGive * 2.0f);
                        
                    }
                    else
                    {
                        damageToGive = (damageToGive * 1.0f);
                    }
                }
            }
        }
}     
    void OnCollisionEnter2D(Collision2D other)
    {
        // Each listed tag spawns the destroy effect and removes the bullet. For enemy tags, damage
        // is dealt first if the expected health component exists, but the bullet is destroyed even
        // without one. Objects with other tags do not stop it.
        if (other.gameObject.tag == "Enemy")
        {
            if (other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
             
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "EnemyHero")
        {
            if (other.gameObject.GetComponent<EnemyHeroHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
               
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "EnemyBase")
        {
            if (other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                // The base takes damage by direct subtraction from baseHealth, not through a
                // HurtEnemy call.
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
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
    /// Spawns the bulletDestroy prefab at the bullet's current position and rotation. Every removal
    /// path calls it, including lifetime expiry.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
