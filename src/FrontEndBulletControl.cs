/*
 * Moves a bullet straight along its local right axis, destroys it with an effect when its lifetime
 * runs out or when it hits certain tagged objects, and deals damage to enemy targets it strikes.
 * Each frame, Update counts down the lifetime and then scales damageToGive by bonuses read from
 * PlayerPrefs for whichever of three characters is active. The armor, wing and body bonuses each
 * apply at most once per bullet, because each has its own Added flag. The public IsActivated flags
 * switch each bonus on. The damage value after these bonuses is what OnCollisionEnter2D deals on
 * impact.
 */
using UnityEngine;

public class FrontEndBulletControl : MonoBehaviour
{
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;

    public GameObject bulletDestroy;

    /// <summary>
    /// Set once an armor bonus has been applied, so the three armor blocks together change damage
    /// at most once per bullet.
    /// </summary>
    bool attackAdded;
    public bool attackIsActivated;

    /// <summary>
    /// The wing and body Added flags are separate from the armor flag, so an armor bonus and a wing
    /// or body bonus stack by multiplication. For example, base 10 with armor 2 and body 5 alone
    /// gives 10 × 1.2 × 1.3 = 15.6.
    /// </summary>
    bool wingAttackAdded;
    public bool wingAttackIsActivated;

    bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Looked up once by the "Player" tag in Start. If nothing has that tag it stays null, every
    /// bonus block is skipped, and the bullet keeps its inspector damage.
    /// </summary>
    GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // Start clears all six flags. For a bonus to take effect, its IsActivated flag must be set
        // to true after Start has run.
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
        
        // Destroy is deferred to the end of the frame, so the rest of Update, including the move
        // and the bonus checks, still runs on the frame the lifetime expires.
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        //check for armor
        if (player != null)
        {
            // Each condition reads the key set that belongs to the active character. players[0]
            // uses "Armor", "Wing" and "Body", players[1] uses the CH2 keys and players[2] uses
            // the CH3 keys. The players array must have at least three entries.
            if (((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2)) ||
               (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2))
        {
                // Applies a ×1.2 bonus once when the armor key is 2. Because attackAdded is then
                // true, the later armor blocks for 8 and 9 cannot also apply.
                if (attackIsActivated && !attackAdded)
                {
                    damageToGive *= 1.2f;
                    attackAdded = true;
                }
            }
        }

        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8)) ||
               (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8))
            {
                // Applies a ×1.6 bonus once when the armor key is 8.
                if (attackIsActivated && !attackAdded)
                {
                    damageToGive *= 1.6f;
                    attackAdded = true;
                }
            }
        }

        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9)) ||
               (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9))
            {
                if (attackIsActivated && !attackAdded)
                {
                    // With armor 9, the bonus grows 2% per "DeadEnemy" from 1 to 20. For example,
                    // 10 gives damage + damage × 10 × 0.02, which is ×1.2. At 20 this reaches
                    // ×1.4, the same as the flat ×1.4 used above 20. A count of zero or less adds
                    // nothing, but attackAdded is still set, so no bonus is applied later.
                    if(PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
                    {
                        damageToGive += damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f;
                    }
                    else if(PlayerPrefs.GetInt("DeadEnemy") > 20)
                    {
                        damageToGive *= 1.4f;
                    }
                    attackAdded = true;
                }
            }
        }

        //wings

        //wings base
        if (player != null)
        {
            // Applies when the wing key is 5 and the body key is neither 5 nor 11. Those two body
            // values are handled by the combined blocks that follow, so at most one wing 5 block
            // matches for a character.
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11))
            {
                if (wingAttackIsActivated && !wingAttackAdded)
                {
                    damageToGive *= 1.05f;
                    wingAttackAdded = true;
                }
            }
        }

        //wings prestige
        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 5) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 5)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 5))
            {
                // Applies ×1.35 only when both the wing and body flags are on and neither bonus
                // has been applied. If only one flag is on, nothing changes and neither Added flag
                // is set, so the check repeats each frame until both are on.
                if (wingAttackIsActivated && !wingAttackAdded && bodyAttackIsActivated && !bodyAttackAdded)
                {
                    damageToGive *= 1.35f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
            }
        }

        //wings prestege & body shelly
        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11))
            {
                // Gives ×1.25 when both flags are on. If only the wing flag is on and the body
                // flag is off, it gives ×1.05 instead. Both branches need bodyAttackAdded to be
                // false.
                if (wingAttackIsActivated && !wingAttackAdded && bodyAttackIsActivated && !bodyAttackAdded)
                {
                    damageToGive *= 1.25f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
                else if (wingAttackIsActivated && !wingAttackAdded && !bodyAttackIsActivated && !bodyAttackAdded)
                {
                    damageToGive *= 1.05f;
                    wingAttackAdded = true;
                }
            }
        }

        //body

        //body base
        if (player != null)
        {
            // Applies a ×1.3 bonus when the body key is 5, but only if the wing key is neither 5
            // nor 12. Those wing values have their own combined blocks.
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12))
            {
                if (bodyAttackIsActivated && !bodyAttackAdded)
                {
                    damageToGive *= 1.3f;
                    bodyAttackAdded = true;
                }
            }
        }

        //body with shelly
        if (player != null)
        {
            // Applies a ×1.2 bonus when the body key is 11, again only if the wing key is neither
            // 5 nor 12.
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Body") == 11 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Body") == 11 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12))
            {
                if (bodyAttackIsActivated && !bodyAttackAdded)
                {
                    damageToGive *= 1.2f;
                    bodyAttackAdded = true;
                }
            }
        }

        //legendary

        //wing Leone
        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11))
            {
                if (wingAttackIsActivated && !wingAttackAdded)
                {
                    // The flag is set before the roll, so the 30% chance of doubling is rolled
                    // only once per bullet. On a miss the damage stays unchanged for good.
                    wingAttackAdded = true;
                    // Random.value is in [0, 1], so "<= 0.3" passes about 30% of the time.
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2;
                    }
                }
            }
        }

        //wing and body prestige Leone
        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5))
            {
                // One roll for the wing and body flags together gives ×2.3 about 30% of the time
                // and ×1.3 otherwise. Nothing happens until both flags are on.
                if (wingAttackIsActivated && !wingAttackAdded && bodyAttackIsActivated && !bodyAttackAdded)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2.3f;
                    }
                    else
                    {
                        damageToGive *= 1.3f;
                    }
                }
            }
        }

        //wing Leone and body shelly
        if (player != null)
        {
            if (((player.GetComponent<PlayerController>().players[0].activeSelf &&
                PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf &&
                PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11)) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf &&
                PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11))
            {
                // With both flags on this works like the block above, at ×2.2 or ×1.2. With only
                // the wing flag on, it rolls for ×2 and otherwise leaves the damage unchanged.
                if (wingAttackIsActivated && !wingAttackAdded && bodyAttackIsActivated && !bodyAttackAdded)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2.2f;
                    }
                    else
                    {
                        damageToGive *= 1.2f;
                    }
                }
                else if (wingAttackIsActivated && !wingAttackAdded && !bodyAttackIsActivated && !bodyAttackAdded)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                    {
                        damageToGive *= 2f;
                    }
                    else
                    {
                        damageToGive *= 1f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the collided object's tag against each case in turn. Enemy and EnemyHero targets take
    /// damageToGive through HurtEnemy when they have the matching health component. Otherwise the
    /// bullet is still destroyed.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            if(other.gameObject.GetComponent<EnemyHealth>() != null)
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
        // An enemy base is damaged by subtracting damageToGive directly from its baseHealth field,
        // not through a method.
        if (other.gameObject.tag == "EnemyBase")
        {
            if (other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        // Tile, Walls and EnemyHouse hits only destroy the bullet. Any other tag is ignored and
        // the bullet keeps flying.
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
    /// Spawns the bulletDestroy prefab at the bullet's current position and rotation. It is called
    /// on expiry and on each destroying hit.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
