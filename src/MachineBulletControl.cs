/*
 * Moves a single-hit bullet along its local right axis every frame and raises its damage once per
 * bullet. It uses the same armor, wing and body bonus rules as the laser shot, read from
 * PlayerPrefs for whichever of the player's three characters is active. Start caches the
 * Player-tagged object once, Update ages and moves the bullet and runs the bonus checks, and
 * OnCollisionEnter2D deals the boosted damage. The first collision with an Enemy, EnemyHero,
 * EnemyBase, Tile, Walls or EnemyHouse tag removes the bullet after spawning the bulletDestroy
 * effect.
 */
using UnityEngine;

public class MachineBulletControl : MonoBehaviour
{
    /// <summary>
    /// Distance per second along the bullet's own right axis, scaled by frame time in Update.
    /// </summary>
    public float speed;
    /// <summary>
    /// Seconds left before the bullet removes itself, counted down every frame.
    /// </summary>
    public float bulletLifeTime;

    /// <summary>
    /// Multiplied in place by at most one armor bonus and one wing or body bonus, then read at the
    /// moment of collision.
    /// </summary>
    public float damageToGive;

    /// <summary>
    /// Effect prefab spawned on every removal of the bullet.
    /// </summary>
    public GameObject bulletDestroy;

    /// <summary>
    /// Each latch lets its bonus group apply once per bullet. Start clears the IsActivated flags,
    /// so other code must raise them afterwards for any bonus to apply.
    /// </summary>
    private bool attackAdded;
    public bool attackIsActivated;

    private bool wingAttackAdded;
    public bool wingAttackIsActivated;

    private bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    /// <summary>
    /// Looked up only once, in Start. If no Player-tagged object exists then, it stays null and no
    /// bonus ever applies, even if a player appears later.
    /// </summary>
    private GameObject player;

    /// <summary>
    /// Runs before the first Update. Because it resets every flag, values set on these fields
    /// before it runs are overwritten.
    /// </summary>
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        attackAdded = false;
        attackIsActivated = false;
        bodyAttackIsActivated = false;
        bodyAttackAdded = false;
        wingAttackAdded = false;
        wingAttackIsActivated = false;
    }

    /// <summary>
    /// Runs every frame, so lifetime and movement follow frame time rather than physics steps. The
    /// bonus checks repeat each frame until their latches are set, so a flag raised after launch
    /// still applies once.
    /// </summary>
    void Update()
    {
        bulletLifeTime -= Time.deltaTime;
        if(bulletLifeTime <= 0f)
        {
            PlayBulletDestroy();
            // Destroy takes effect at the end of the frame and the component stays enabled, so the
            // movement and bonus checks below still run once more.
            Destroy(gameObject);
        }
        // Translate moves in the bullet's own space, so its rotation at spawn sets its direction.
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        //Armor Cedric Starter 2 - Cabra +20 Dano
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2)
                if (attackIsActivated && attackAdded == false)
                {
                    // Armor blocks are tested in order, and the first match latches attackAdded.
                    // Indexes 0, 1 and 2 of players pair with the unprefixed, CH2 and CH3 keys.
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
                    // A kill count of 1 to 20 adds 2% per kill, above 20 adds a flat 40%, and 0 or
                    // less adds nothing while still setting the latch. Example: 10 damage with 5
                    // kills becomes 10 + 10·5·0.02 = 11.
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
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("Body") != 11
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 11
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 11)
                if (wingAttackIsActivated && wingAttackAdded == false)
                {
                    // Wing 5 on its own, excluding body 5 and 11, which the paired blocks handle:
                    // 10 becomes 10.5.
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
                    // The pair needs both flags and sets both latches, so no single-part block
                    // stacks with it: 10 becomes 13.5.
                    damageToGive = damageToGive * 1.35f;
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                }
        // Asas Spitfire +5 Dano Player & Body Revenant +20 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 5 && PlayerPrefs.GetInt("Body") == 11 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 5 && PlayerPrefs.GetInt("CH2Body") == 11 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 5 && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                // With both flags raised the pair gives ×1.25. With only the wing flag raised it
                // gives ×1.05 and leaves the body latch open for later.
                if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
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
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 5 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 5 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
                if (bodyAttackIsActivated && bodyAttackAdded == false)
                {
                    // Body 5 without wing 5 or 12. It stacks with armor, e.g. 10 × 1.6 × 1.3 =
                    // 20.8.
                    damageToGive = damageToGive * 1.3f;
                    bodyAttackAdded = true;
                }
        // Body Revenant +20 Dano Player
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 && PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("Wing") != 12
                || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 12
                || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11 && PlayerPrefs.GetInt("CH3Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 12)
                if (bodyAttackIsActivated && bodyAttackAdded == false)
                {
                    // Body 11 without wing 5 or 12: ×1.2, so 10 becomes 12.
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
                    // The latch is set before the roll, so there is one roll per bullet. About 30%
                    // of bullets get double damage and the rest keep theirs.
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2;
                }
        // Asas Rare + Body Spitfire
        if (player != null)
            if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 12 && PlayerPrefs.GetInt("Body") == 5 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 12 && PlayerPrefs.GetInt("CH2Body") == 5 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 12 && PlayerPrefs.GetInt("CH3Body") == 5)
                if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated && bodyAttackAdded == false)
                {
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    // A single roll decides the pair: ×2.3 about 30% of the time, otherwise ×1.3.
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
                    wingAttackAdded = true;
                    bodyAttackAdded = true;
                    // With both flags raised, the roll picks ×2.2 or ×1.2, so 10 becomes 22 or 12.
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2.2f;
                    else
                        damageToGive = damageToGive * 1.2f;
                }
                else if (wingAttackIsActivated && wingAttackAdded == false && bodyAttackIsActivated == false && bodyAttackAdded == false)
                {
                    // With only the wing flag raised, the roll gives ×2, otherwise ×1. The damage
                    // then stays the same, but the wing latch is spent.
                    wingAttackAdded = true;
                    if (Random.value <= 0.3)
                        damageToGive = damageToGive * 2f;
                    else
                        damageToGive = damageToGive * 1f;
                }
    }
    /// <summary>
    /// Solid collisions rather than triggers, so the first contact with any listed tag removes the
    /// bullet and it never passes through. A target without the health component still ends the
    /// bullet without taking damage.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            if (other.gameObject.GetComponent<EnemyHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        // Enemy heroes take damage through EnemyHeroHealth and also end the bullet.
        if (other.gameObject.tag == "EnemyHero")
        {
            if (other.gameObject.GetComponent<EnemyHeroHealth>() != null)
            {
                other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        // A base loses damageToGive straight from baseHealth.
        if (other.gameObject.tag == "EnemyBase")
        {
            if (other.gameObject.GetComponent<EHBaseHealth>() != null)
            {
                other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        // Tiles, walls and houses only stop the bullet and take no damage.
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
    /// Spawns the effect prefab at the bullet's current position and rotation. Every removal path
    /// calls it before Destroy.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
