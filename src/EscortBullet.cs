/*
 * Straight-flying escort projectile whose impact effects depend on the saved Escort and Body
 * numbers of the active character. FixedUpdate moves it, counts down its lifetime and applies a
 * one-time damage bonus for body 8 once BodySelection sets bodyEscortAttackIsActivated. Solid
 * collisions damage enemies, heroes or bases and may freeze or slow them. Trigger contacts damage
 * enemies and heroes without removing the bullet. PlayBulletDestroy decides what, if anything,
 * spawns where it ends.
 */
using UnityEngine;

public class EscortBullet : MonoBehaviour
{

    public float speed;
    public float bulletLifeTime;
    public float damageToGive;

    private GameObject player;

    /// <summary>
    /// Prefabs; only bulletDestroy and littleEscortObject are spawned in this script.
    /// </summary>
    public GameObject bulletDestroy, slowDownArea, defenseWall, littleEscortObject, frozen, bomb;

    private bool escortAttackAdded;
    public bool bodyEscortAttackIsActivated;

    // Start is called before the first frame update
    void Start()
    {
        escortAttackAdded = false;
        bodyEscortAttackIsActivated = false;

        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        transform.Translate(Vector2.right * speed * Time.deltaTime);

        bulletLifeTime -= Time.deltaTime;
        // Destroy is deferred to the end of the frame, so disabling keeps extra fixed steps in the
        // same frame from running the expiry path again.
        if (bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(gameObject);
            enabled = false;
        }

        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 8 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 8 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 8)
            {
                // escortAttackAdded ensures the multiplier applies once per bullet. Example: 10
                // damage becomes 15 and stays 15.
                if (bodyEscortAttackIsActivated == true && escortAttackAdded == false)
                {
                    damageToGive *= 1.5f;
                    escortAttackAdded = true;
                }
            }

        }

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);

            // Freezing, slowing and removal all happen inside this player check, so with no Player
            // found the enemy is only damaged.
            if (player != null)
            {
                // Escort 5 is tested before Escort 2, so at most one of freeze or slow is applied
                // per hit.
                if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 5 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 5 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 5)
                {
                    other.gameObject.GetComponent<EnemyHealth>().frozenIsActive = true;
                }
                else if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 2 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 2 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 2)
                {
                    other.gameObject.GetComponent<EnemyHealth>().SlowEnemySpeed();
                }
                PlayBulletDestroy();
                Destroy(gameObject);
            }
        }

        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);

            if (player != null)
            {
                if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 5 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 5 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 5)
                {
                    // Random.value lies in [0, 1], so heroes are frozen on about a quarter of
                    // hits, while ordinary enemies freeze on every hit.
                    if (Random.value < 0.25)
                    {
                        other.gameObject.GetComponent<EnemyHeroBehavior>().frozenIsActive = true;
                    }
                }
                else if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 2 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 2 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 2)
                {
                    other.gameObject.GetComponent<EnemyHeroBehavior>().SlowEnemySpeed();
                }
            }
            PlayBulletDestroy();
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "EnemyBase")
        {

            // Base damage is subtracted directly from the field rather than through a hurt method.
            other.gameObject.GetComponent<EHBaseHealth>().baseHealth -= damageToGive;
            PlayBulletDestroy();
            Destroy(gameObject);
        }

        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "Walls" || other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Trigger colliders let the bullet pass through enemies and heroes, damaging each one it
    /// enters. Bases, tiles and houses still end it, and walls are not checked here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
        }

        if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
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

        if (other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// When a player exists and Escort is 3, a little escort is spawned in place of the normal
    /// effect, or the bullet is destroyed if that prefab is unset. When a player exists with any
    /// other Escort value nothing is spawned, and the bulletDestroy effect appears only when no
    /// player was found.
    /// </summary>
    private void PlayBulletDestroy()
    {
        if (player != null)
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 3 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 3 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 3)
            {
                if (littleEscortObject != null)
                {
                    Instantiate(littleEscortObject, transform.position, transform.rotation);
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
        else
        {
            Instantiate(bulletDestroy, transform.position, transform.rotation);
        }

    }

}
