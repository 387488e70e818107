/*
 * Moves a piercing laser shot along its local right axis each physics step and raises its damage
 * once per shot. The bonuses come from the armor, wing and body values saved in PlayerPrefs for
 * whichever of the player's three characters is active. FixedUpdate ages the shot, caches the
 * Player-tagged object and runs the bonus checks, and OnTriggerEnter2D later reads that cached
 * player and the boosted damageToGive. The shot passes through what it hits. Enemy and EnemyHero
 * hits count down laserCount, or bodyLaserCount when the active character's body value is 9. The
 * shot is removed when that count reaches zero, on an EnemyBase or EnemyHouse contact, or when its
 * lifetime runs out, and each removal spawns the bulletDestroy effect first.
 */
using UnityEngine;

public class LaserBulletControl : MonoBehaviour
{
    /// <summary>
    /// Distance per second along the shot's own right axis, so the shot's rotation decides its
    /// direction.
    /// </summary>
    public float speed;
    /// <summary>
    /// Seconds left before the shot removes itself; it is counted down every physics step.
    /// </summary>
    public float bulletLifeTime;

    /// <summary>
    /// Damage dealt per hit. The bonus blocks multiply it in place, so the value used at a hit
    /// includes every bonus applied up to that moment.
    /// </summary>
    public float damageToGive;

    /// <summary>
    /// Effect prefab spawned by PlayBulletDestroy each time the shot is removed.
    /// </summary>
    public GameObject bulletDestroy;

    /// <summary>
    /// attackAdded latches after the first armor bonus, so at most one armor block ever changes the
    /// damage. Start clears attackIsActivated, so other code must raise it after Start before any
    /// armor bonus can apply.
    /// </summary>
    private bool attackAdded;
    public bool attackIsActivated;

    /// <summary>
    /// Same latch-and-flag pair for the wing bonus; the combined wing and body blocks set this
    /// latch together with the body latch.
    /// </summary>
    private bool wingAttackAdded;
    public bool wingAttackIsActivated;

    /// <summary>
    /// Same latch-and-flag pair for the body bonus; once it is latched, no other body or paired
    /// block can stack on top.
    /// </summary>
    private bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Cached in FixedUpdate and read in OnTriggerEnter2D. It stays null until the first physics
    /// step, and while it is null no bonus applies and enemy hits don't count down.
    /// </summary>
    private GameObject player;
    /// <summary>
    /// Enemy or EnemyHero hits left before the shot is removed: 3 normally, or 5 via bodyLaserCount
    /// when the active character's body value is 9.
    /// </summary>
    int laserCount;
    int bodyLaserCount;


    /// <summary>
    /// Runs before the first FixedUpdate and clears every bonus flag, so flags set earlier, such as
    /// in the Inspector, are overwritten.
    /// </summary>
    void Start()
    {
        attackAdded = false;
        attackIsActivated = false;
        bodyAttackIsActivated = false;
        bodyAttackAdded = false;
        wingAttackAdded = false;
        wingAttackIsActivated = false;
        laserCount = 3;
        bodyLaserCount = 5;
    }

    /// <summary>
    /// Runs per physics step, where Time.deltaTime yields the fixed timestep, so lifetime and
    /// movement follow physics time. The bonus checks repeat every step, but each latch lets its
    /// bonus apply only once, so a flag raised mid-flight still takes effect on the next step.
    /// </summary>
    void FixedUpdate()
    {
        bulletLifeTime -= Time.deltaTime;
        if(bulletLifeTime <= 0f)
        {
            // The shot is destroyed at the end of the frame, so the rest of this step still runs;
            // disabling stops the steps after it.
            PlayBulletDestroy();
            Destroy(gameObject);
            enabled = false;
        }
        // Looked up again every step. If no object has the Player tag, the result is null and
        // every bonus check below is skipped.
        player = GameObject.FindGameObjectWithTag("Player");
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        //Armor Cedric Starter 2 - Cabra +20 Dano
        if (player != null)
            if(player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor")== 2 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
                if (attackIsActivated && attackAdded == false)
                {
                // Armor blocks are tested in order, and the first match sets attackAdded so the
                // later ones are skipped. A character counts only if its object in players is
                // active: index 0 reads the unprefixed keys, index 1 the CH2 keys and index 2 the
                // CH3 keys.
                damageToGive = damageToGive * 1.2f;
                attackAdded = true;
                }
        //Armor Cedric 18 Level - Coração de Ouro +60 Dano
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8)
                if (attackIsActivated && attackAdded == false)
                {
                    damageToGive = damageToGive * 1.6f;
                    attackAdded = true;
                }
        // Matou 20 Inimigos Cedric Armor 20 Level - Peça de Xadrez Dano +40% ou +2% por Inimigas Mortos
        if (player != null)
        if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9)
            if (attackIsActivated && attackAdded == false)
            {
                // Adds 2% per kill for 1 to 20 kills and a flat 40% above 20. With 0 or a negative
                // count the damage is unchanged, but the latch is still set. Example: damageToGive
                // 10 with DeadEnemy 10 gives 10 + 10·10·0.02 = 12, and with 25 it gives 14.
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
        // Asas Spitfire +5 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body")!= 5 && PlayerPrefs.GetInt("Body") != 11
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body")!= 5 && PlayerPrefs.GetInt("CH2Body") != 11
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
                if (wingAttackIsActivated && wingAttackAdded == false)
                {
                // Wing value 5 on its own. Body values 5 and 11 are excluded here because the
                // paired blocks below handle them. Example: 10 becomes 10.5.
                damageToGive = damageToGive * 1.05f;
                wingAttackAdded = true;
                }
        // Asas Spitfire +5 Dano Player & Body Spitfire +30 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 5
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 5
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 5)
                if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
                {
                // Wing 5 with body 5 needs both flags raised and both latches open. Setting both
                // latches stops the single wing and body blocks from adding on top. Example: 10
                // becomes 13.5.
                damageToGive = damageToGive * 1.35f;
                wingAttackAdded = true;
                bodyAttackAdded = true;
                }
        // Asas Spitfire +5 Dano Player & Body Revenant +20 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                // With both flags raised, the pair gives ×1.25 and latches both. With only the
                // wing flag raised, it gives the wing's ×1.05 alone and leaves the body latch
                // open.
                if(wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
                    {
                    damageToGive = damageToGive * 1.25f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    }
                else if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
                    {
                    damageToGive = damageToGive * 1.05f;
                    wingAttackAdded = true;
                    }
            }
        // Body Spitfire +30 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing")!= 5 && PlayerPrefs.GetInt("Wing") != 12
                 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12
                 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
                if (bodyAttackIsActivated && bodyAttackAdded == false)
                {
                    // Body value 5 without wing 5 or 12. An armor bonus can still stack with it,
                    // e.g. 10 × 1.2 × 1.3 = 15.6.
                    damageToGive = damageToGive * 1.3f;
                    bodyAttackAdded = true;
                }
        // Body Revenant +20 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
                if(bodyAttackIsActivated && bodyAttackAdded == false)
                    { 
                        // Body value 11 without wing 5 or 12: ×1.2, so 10 becomes 12.
                        damageToGive = damageToGive * 1.2f;
                        bodyAttackAdded = true;
                    }
        // Asas Rare +
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
                if (wingAttackIsActivated && wingAttackAdded == false)
                {
                    // The latch is set before the roll, so each shot rolls only once. Random.value
                    // lies in [0, 1], so the damage doubles about 30% of the time and otherwise
                    // stays the same.
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2;
                }
        // Asas Rare + Body Spitfire
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
                if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
                    {
                        // One roll covers the pair: about 30% of shots get ×2.3 and the rest ×1.3,
                        // so 10 becomes 23 or 13.
                        wingAttackAdded = true;
                        bodyAttackAdded = true;
                        if (Random.value <= 0.3)
                            damageToGive = damageToGive * 2.3f;
                        else
                            damageToGive = damageToGive * 1.3f;
                    }
        // Asas Rare + Body Revenant
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 11
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 11
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 11)
            if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
                {
                    // With both flags raised, the same 30% roll chooses between ×2.2 and ×1.2.
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2.2f;
                    else
                        damageToGive = damageToGive * 1.2f;
                    
                }
                else if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    // With only the wing flag raised, the roll gives ×2, otherwise ×1. The damage
                    // then stays the same, but the wing latch is still used up.
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2f;
                    else
                        damageToGive = damageToGive * 1f;
                }
    }
    /// <summary>
    /// Trigger contacts let the shot keep moving through what it touches. Damage uses damageToGive
    /// as boosted so far. A target without the health component takes no damage but still counts
    /// toward the pierce limit.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {               
            if(other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            }
            // Counts only while player is cached. The else pairs with the body-value test, so body
            // value 9 lowers bodyLaserCount and any other value lowers laserCount.
            if(player != null)
                if(player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 9
                    || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 9
                    || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 9)
                    bodyLaserCount--;
                else
                    laserCount--;
        }
        // EnemyHero hits follow the same damage-then-count steps as Enemy hits, using
        // EnemyHeroHealth.
        if (other.gameObject.tag == "EnemyHero")
        {
            if (other.gameObject.GetComponent<EnemyHeroHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            }
            if (player != null)
                if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 9
                    || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 9
                    || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 9)
                    bodyLaserCount--;
                else
                    laserCount--;
        }
        // Runs on every trigger contact, but the counts change only on enemy hits. The else pairs
        // with the body-value test, so with body value 9 only bodyLaserCount can end the shot, and
        // with no cached player neither count does. Example: with body 9, the fifth enemy hit
        // takes the count from 1 to 0 and the shot is removed.
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 9
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 9
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 9)
            {
                if(bodyLaserCount <= 0)
                    {
                    PlayBulletDestroy();
                    Destroy(gameObject); 
                    }
            }
                else if (laserCount <= 0)
                    {
                    PlayBulletDestroy();
                    Destroy(gameObject);
                    }
        // A base loses damageToGive straight from baseHealth and always stops the shot, whatever
        // pierce count remains.
        if (other.gameObject.tag == "EnemyBase")
        {
            if (other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        // Houses stop the shot without taking damage.
        if (other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Spawns the bulletDestroy prefab at the shot's current position and rotation. Each removal
    /// path calls it just before Destroy.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
