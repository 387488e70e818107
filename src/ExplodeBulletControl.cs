/*
 * Runs the same flight, lifetime and one-time damage-bonus logic as BulletControl, but steps in
 * Update, once per rendered frame. It also spawns the impact effect when its lifetime expires. On
 * collision it checks that each target carries its health component before damaging it, and
 * destroys itself on those targets either way. It has no Boss branch, so Boss-tagged objects leave
 * this bullet alive. Start clears the activation flags, so other code must set them after Start
 * for a bonus to apply.
 */
using UnityEngine;

public class ExplodeBulletControl : MonoBehaviour
{
    [Header("General Stats")]
    public float speed;
    /// <summary>
    /// Seconds until the bullet bursts; reaching zero or below triggers the effect and the Destroy
    /// call.
    /// </summary>
    public float bulletLifeTime;
    /// <summary>
    /// Multiplied in place by the bonuses, so its value at impact is the base times every bonus
    /// applied so far.
    /// </summary>
    public float damageToGive;

    /// <summary>
    /// Prefab spawned both on impact and on timeout.
    /// </summary>
    public GameObject bulletDestroy;

    /// <summary>
    /// Shared by all three armor blocks, so only the first matching armor bonus ever applies.
    /// </summary>
    bool attackAdded;
    public bool attackIsActivated;
    /// <summary>
    /// The combined wing-and-body blocks set this and bodyAttackAdded together, so the separate
    /// body bonus cannot stack on a combined one.
    /// </summary>
    bool wingAttackAdded;
    public bool wingAttackIsActivated;
    bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Found once in Start; a missing or destroyed Player object makes every bonus block skip.
    /// </summary>
    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // Resets every flag, overwriting any value set before Start.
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
        // Counts down with the frame delta; an initial value of zero or less expires the bullet on
        // its first Update.
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            // Spawns the effect before Destroy, which is deferred, so the bullet's position and
            // rotation are still valid.
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        transform.Translate(Vector2.right * speed * Time.deltaTime);


        //Body==== Attack
        //RIFLE
        if (player != null)
        {
            // Players index 0 reads unprefixed keys, 1 reads CH2 and 2 reads CH3; armor 2 gives
            // ×1.2.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2)
           || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2)
           || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
           )
            {
                // Applies on the first frame the flag is on; clearing it later keeps the raised
                // damage.
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive = damageToGive * 1.2f;
                    attackAdded = true;
                }
            }
        }
        //HEROIC
        if (player != null)
        {
            // Armor 8 gives ×1.6.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8)
          )
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    damageToGive = damageToGive * 1.6f;
                    attackAdded = true;
                }
            }
        }
        //Enraged
        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9)
          )
            {
                if (attackIsActivated == true && attackAdded == false)
                {
                    // With 5 kills, 10 damage becomes 10 + 10 × 5 × 0.02 = 11; above 20 kills the
                    // multiplier stays at ×1.4, and zero or fewer leaves damage as it is.
                    if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
                    {
                        damageToGive = damageToGive + damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f;
                    }
                    else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
                    {
                        damageToGive = damageToGive * 1.4f;
                    }
                    // Marked as applied even when neither kill branch ran, so the kill count is
                    // read only once.
                    attackAdded = true;
                }
            }
        }

        //Wing == ATTACK
        //Angel
        if (player != null)
        {
            // Wing 5 with body neither 5 nor 11 gives ×1.05 on the wing flag.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
          )
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    damageToGive = damageToGive * 1.05f;
                    wingAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Needs both flags on to give ×1.35; with only one on, this pairing gets no bonus from
            // any block.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 5)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 5)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 5)
          )
            {
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = damageToGive * 1.35f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Both flags on gives ×1.25; the wing flag alone gives ×1.05.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
          )
            {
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
        }


        //BODY == ATTACK
        if (player != null)
        {
            // Body 5 with wing neither 5 nor 12 gives ×1.3.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
          )
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = damageToGive * 1.3f;
                    bodyAttackAdded = true;
                }
            }
        }
        if (player != null)
        {
            // Body 11 under the same exclusions gives ×1.2.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
          )
            {
                if (bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    damageToGive = damageToGive * 1.2f;
                    bodyAttackAdded = true;
                }
            }
        }



        //WING == ATTACK
        //BEAST

        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
          )
            {
                // The flag is set before the roll, so a failed roll is never retried; about 30% of
                // bullets double their damage.
                if (wingAttackIsActivated == true && wingAttackAdded == false)
                {
                    wingAttackAdded = true;
                    if (Random.value <= 0.30f)
                    {
                        damageToGive = damageToGive * 2f;


                    }
                }
            }
        }
        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
          )
            {
                // Both flags on: about 30% chance of ×2.3, otherwise ×1.3.
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.30f)
                    {
                        damageToGive = damageToGive * 2.3f;

                    }
                    else
                    {
                        damageToGive = damageToGive * 1.3f;
                    }
                }
            }
        }
        if (player != null)
        {
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11)
          )
            {
                // Both flags on: about 30% chance of ×2.2, otherwise ×1.2; the wing flag alone:
                // about 30% chance of ×2, otherwise unchanged.
                if (wingAttackIsActivated == true && wingAttackAdded == false && bodyAttackIsActivated == true && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.30f)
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
                    if (Random.value <= 0.30f)
                    {
                        damageToGive = damageToGive * 2f;

                    }
                    else
                    {
                        damageToGive = damageToGive * 1f;
                    }
                }
            }
        }


    }

    private void OnCollisionEnter2D(Collision2D other)
    {

        if (other.gameObject.tag == "Enemy")
        {
            // If the component is absent, no damage is dealt, but the bullet still bursts.
            if(other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "EnemyHero")
        {

            if(other.gameObject.GetComponent<EnemyHeroHealth>() != null)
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
                // Subtracts straight from the base's health field; nothing here clamps the result.
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }

        // Tile, Walls and EnemyHouse only stop the bullet.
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
    /// Used by both the timeout and collision paths, so every end of this bullet shows the effect.
    /// </summary>
    private void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
