/*
 * Moves a projectile along its local right axis every physics step and destroys it when its
 * lifetime runs out. On hitting enemy, hero, boss or base targets it deals damageToGive; on those
 * and on scenery it spawns an impact effect and destroys itself. While in flight it multiplies
 * damageToGive by one-time bonuses chosen from PlayerPrefs equipment keys for whichever
 * PlayerController.players entry is active, gated by the public activation flags. The matching
 * *Added flags let each bonus apply at most once per bullet. Start clears the activation flags, so
 * they only take effect if set after Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletControl : MonoBehaviour
{
    [Header("General Stats")]
    public float speed;
    /// <summary>
    /// Seconds left before self-destruction, counted down in FixedUpdate and never refilled here.
    /// </summary>
    public float bulletLifeTime;
    /// <summary>
    /// Damage dealt on hit, multiplied in place by the bonuses in FixedUpdate, so the assigned
    /// value is the base before bonuses; for example 10 becomes 12 once the armor-2 bonus applies.
    /// </summary>
    public float damageToGive;
    /// <summary>
    /// Impact prefab spawned by PlayBulletDestroy on every collision that removes the bullet; in
    /// this class it is not spawned when the lifetime expires.
    /// </summary>
    public GameObject bulletDestroy;
    public Vector3[] vectorToTarget;

 
    [Header("Abilities")]

    public List<GameObject> enemyList = new List<GameObject>();
    int laserCount;
    int bodyLaserCount;

    public GameObject bomb;
    public GameObject bombExplode;
    bool thunderFired;
    public Sprite[] thunderSprites;
    bool slowDown;

    /// <summary>
    /// Shared by the Rifle, Heroic and Enraged blocks, so at most one armor bonus ever multiplies
    /// this bullet.
    /// </summary>
    bool attackAdded;
    /// <summary>
    /// Turned on by other code to enable the armor bonus; Start resets it to false, overwriting any
    /// earlier value.
    /// </summary>
    public bool attackIsActivated;
    /// <summary>
    /// The combined wing-and-body blocks set this and bodyAttackAdded together, so a combined bonus
    /// prevents the separate body bonus from also applying.
    /// </summary>
    bool wingAttackAdded;
    public bool wingAttackIsActivated;
    bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Cached once in Start; if nothing is tagged Player, or the object is later destroyed, every
    /// bonus block is skipped and the bullet only moves and hits.
    /// </summary>
    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // Runs before the first FixedUpdate and resets every flag, so activation must happen
        // afterwards; the armor group applies one laser-free setup here.
        player = GameObject.FindGameObjectWithTag("Player");
        attackAdded = false;
        attackIsActivated = false;
        bodyAttackIsActivated = false;
        bodyAttackAdded = false;
        wingAttackAdded = false;
        wingAttackIsActivated = false;
        laserCount = 3;
        bodyLaserCount = 4;
        
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        

        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so lifetime and movement
        // stay in seconds regardless of frame rate.
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            // Destroy is deferred to the end of the frame, so the movement and bonus checks below
            // still run during this step.
            Destroy(gameObject);
        }
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        //Body==== Attack
        //RIFLE
        if (player != null)
        {
            // Players index 0 reads the unprefixed keys, index 1 the CH2 keys and index 2 the CH3
            // keys; armor value 2 gives a flat ×1.2.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2)
           || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2)
           || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
           )
            {
                // Fires on the first step where the flag is on; clearing the flag later does not
                // undo the multiplier.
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
            // Armor value 8 gives ×1.6, so 10 damage becomes 16.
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
                    // DeadEnemy from 1 to 20 adds 2% per kill: 10 kills on 10 damage gives 10 + 10
                    // × 10 × 0.02 = 12. Above 20 it stays at ×1.4, matching the 20-kill value;
                    // zero or less leaves damage unchanged.
                    if (PlayerPrefs.GetInt("DeadEnemy") <= 20 && PlayerPrefs.GetInt("DeadEnemy") > 0)
                    {
                        damageToGive = damageToGive + damageToGive * PlayerPrefs.GetInt("DeadEnemy") * 0.02f;
                    }
                    else if (PlayerPrefs.GetInt("DeadEnemy") > 20)
                    {
                        damageToGive = damageToGive * 1.4f;
                    }
                    // Set even when no multiplier applied, so a DeadEnemy count that rises during
                    // flight does not change this bullet.
                    attackAdded = true;
                }
            }
        }

        //Wing == ATTACK
        //Angel
        if (player != null)
        {
            // Wing 5 with a body other than 5 or 11 gives ×1.05; the body exclusions leave those
            // pairings to the combined blocks below.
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
            // Wing 5 with body 5 gives ×1.35, but only when both flags are on and neither bonus
            // was applied; with just one flag on, this block applies nothing, and the body-5 block
            // excludes wing 5.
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
            // Wing 5 with body 11: both flags on gives ×1.25, the wing flag alone gives ×1.05; the
            // body flag alone matches neither branch.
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
            // Body 5 with a wing other than 5 or 12 gives ×1.3 once the body flag is on.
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
            // Body 11 under the same wing exclusions gives ×1.2.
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
            // Wing 12 alone: wingAttackAdded is set before the roll, so the chance is taken once
            // per bullet. Random.value ≤ 0.30 doubles damage about 30% of the time; otherwise
            // damage is unchanged.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
          )
            {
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
            // Wing 12 with body 5 and both flags on: about 30% of the time ×2.3, otherwise ×1.3,
            // so 10 damage becomes 23 or 13.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
          )
            {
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
            // Wing 12 with body 11: both flags on gives about a 30% chance of ×2.2, otherwise
            // ×1.2; the wing flag alone gives about a 30% chance of ×2, otherwise ×1.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11)
          || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11)
          || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11)
          )
            {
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
   

    /// <summary>
    /// A collider has one tag, so at most one branch runs. A hit on any other tag leaves the bullet
    /// alive.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Passes the damage as it stands at impact, including any bonuses applied so far.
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
        if (other.gameObject.tag == "Boss")
        {
            other.gameObject.GetComponent<BossHealth>().HurtEnemy(damageToGive);
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "EnemyBase")
        {

                // Lowers the base's health field directly instead of calling a method, so nothing
                // here clamps it at zero.
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
                PlayBulletDestroy();
                Destroy(gameObject);
     
            
        }
        // Scenery only stops the bullet and deals no damage.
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
    /// Spawns the impact prefab at the bullet's current position and rotation; both are read before
    /// the deferred Destroy removes the bullet.
    /// </summary>
    private void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
