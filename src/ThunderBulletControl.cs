/*
 * Drives a lightning projectile that moves by setting its Rigidbody2D velocity each frame and
 * flickers by picking one of four sprites at random every frame. Update also applies one-time
 * equipment bonuses to damageToGive, reading the active character's Armor, Wing and Body choices
 * from PlayerPrefs and guarding each bonus with an *Added flag so it lands once. OnTriggerEnter2D
 * damages enemies, enemy heroes and enemy bases the bolt passes through without removing it, so
 * one bolt can hit several targets. Nothing in this class ends its life.
 */
using UnityEngine;

public class ThunderBulletControl : MonoBehaviour
{
    /// <summary>
    /// Applied as the Rigidbody2D velocity along transform.right every frame, so it is in units per
    /// second and replaces any velocity change from collisions each frame.
    /// </summary>
    public float speed;
    /// <summary>
    /// Damage per trigger contact, multiplied in place by the bonus checks in Update, so a target
    /// entered after a bonus lands takes more than one entered before.
    /// </summary>
    public float damageToGive;
    /// <summary>
    /// Effect prefab spawned by PlayBulletDestroy at the bolt's position and rotation.
    /// </summary>
    public GameObject bulletDestroy;

    /// <summary>
    /// Guard for the armor bonus; every armor rule sets it, so at most one armor multiplier applies
    /// per bolt.
    /// </summary>
    bool attackAdded = false;
    public bool attackIsActivated = false;

    /// <summary>
    /// Wing guard; the combined wing-and-body rules set it together with bodyAttackAdded so no solo
    /// bonus adds on top.
    /// </summary>
    bool wingAttackAdded = false;
    public bool wingAttackIsActivated = false;

    bool bodyAttackAdded = false;
    public bool bodyAttackIsActivated = false;

    /// <summary>
    /// Looked up by tag in Start; a null value skips every bonus block and leaves damageToGive at
    /// its base value.
    /// </summary>
    GameObject player;

    bool thunderFired;

    /// <summary>
    /// Needs at least four sprites, since Update picks indices 0 to 3.
    /// </summary>
    public Sprite[] thunderSprites;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // The public activation flags are reset here, so values set before Start runs are replaced
        // by false and only later settings enable bonuses.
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
        // Random.value lies in [0,1], and the four ranges cover it with no gaps, each about a
        // quarter; e.g. 0.6 falls in (0.5, 0.75] and shows thunderSprites[2]. Because the pick
        // runs every frame, the sprite flickers. A SpriteRenderer must exist on this object or a
        // child.
        float rand = Random.value;
        if(rand <= 0.25f)
        {
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = thunderSprites[0];
        }
        else if(rand <= 0.5f && rand > 0.25)
        {
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = thunderSprites[1];
        }
        else if(rand <= 0.75f && rand > 0.5f)
        {
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = thunderSprites[2];
        }
        else if(rand <= 1.0f && rand > 0.75)
        {
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = thunderSprites[3];
        }

        // Setting velocity instead of translating lets physics move the body and report trigger
        // contacts; transform.right sends the bolt along its facing.
        gameObject.GetComponent<Rigidbody2D>().velocity = transform.right * speed;
        thunderFired = true;
        //---------------------------------PROBE----------------------------
        if (player != null)
        {
            // && binds tighter than ||, so each line pairs a character slot with that character's
            // own armor key; players[2] may be read, so three entries are needed. Missing keys
            // read as 0 and match nothing. Armor 2 gives ×1.2, e.g. 10 becomes 12.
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
            // Armor 8 gives ×1.6, e.g. 10 becomes 16.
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
                    // 2% per saved kill from 1 to 20, e.g. 5 kills turn 40 into 40 + 40*5*0.02 =
                    // 44; above 20 the bonus stays at ×1.4, the value 20 kills give.
                    if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
                    {
                        damageToGive += damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f;
                    }
                    else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
                    {
                        damageToGive *= 1.4f;
                    }
                    // Set even when DeadEnemy is 0 or negative, leaving that bolt with no armor
                    // bonus and ending the check.
                    attackAdded = true;
                }
            }
        }

        //---------------FÜR KAPUZE----------------------------
        if (player != null)
        {
            // Wing 5 solo gives ×1.05, skipped when Body is 5 or 11 so the combined rules below
            // decide those pairs.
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
            // Wing 5 with Body 5 gives one ×1.35 only when both activation flags are true.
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
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11 ||
                player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11 ||
                player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                // Wing 5 with Body 11 gives ×1.25 with both flags, or ×1.05 with only the wing
                // flag.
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
            // Body 5 solo gives ×1.3, skipped when Wing is 5 or 12 since those pairs have combined
            // rules.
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
            // Body 11 solo gives ×1.2 under the same exclusions; && precedence groups the
            // unbracketed first line like the others.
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
                // The flag is set before rolling, so the 30% chance of ×2 is drawn once per bolt
                // instead of every frame.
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
                // Wing 12 with Body 5: one draw gives ×2.3 at 30%, otherwise ×1.3. It multiplies
                // with the armor bonus, e.g. armor 2 and a high roll turn 10 into 10 × 1.2 × 2.3 =
                // 27.6.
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
                // Wing 12 with Body 11: ×2.2 or ×1.2 when both flags are set; with only the wing
                // flag, ×2 or no change.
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
    /// A trigger contact damages but does not destroy the bolt, so it keeps flying and hurts each
    /// target it enters; no slowing is applied. Each tag is checked independently, and a missing
    /// health component means no damage.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            if(other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            }
        }
        if (other.gameObject.tag == "EnemyHero")
        {
            if (other.gameObject.GetComponent<EnemyHeroHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            }
        }
        if (other.gameObject.tag == "EnemyBase")
        {
            if (other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                // Base health drops by direct subtraction with no clamping here.
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
        }
    }
    void PlayBulletDestroy()
    {
        // Spawns the effect at the bolt's current position and rotation as a separate object.
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
