/*
 * Moves a thrown projectile forward every frame and bends its heading back toward the
 * Player-tagged object, damaging enemies and bosses it passes through. Update translates it and
 * also starts a new Boomerang coroutine each frame, so several instances run at once and each
 * re-aims after its own delays. Touching the player or a Tile destroys it and clears the
 * PlayerFire flag boomerangIsShooted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoomerangBulletControl : MonoBehaviour
{
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;
    public GameObject bulletDestroy;
    private bool attackAdded;
    public bool attackIsActivated;

    private bool wingAttackAdded;
    public bool wingAttackIsActivated;
    private bool bodyAttackAdded;
    public bool bodyAttackIsActivated;

    GameObject player;

    /// <summary>
    /// Set by the first coroutine that gets through the backward nudges. Instances that check it
    /// afterwards skip the nudges and only re-aim.
    /// </summary>
    bool slowDown;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        slowDown = false;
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
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        StartCoroutine(Boomerang());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {

            // Body 10 on the active character makes each hit deal 1.5 times damageToGive, so 10
            // becomes 15, without changing the stored value. Enemy and boss hits do not destroy
            // the boomerang, so it can hit several targets.
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 10
            || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 10
            || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 10)
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive * 1.5f);
            }
            else
            {
                other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);

            }
        }

        if (other.gameObject.tag == "Boss")
        {
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 10
            || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 10
            || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 10)
            {
                other.gameObject.GetComponent<BossHealth>().HurtEnemy(damageToGive * 1.5f);
            }
            else
            {
                other.gameObject.GetComponent<BossHealth>().HurtEnemy(damageToGive);

            }
        }

        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            // The flag is reset on the object that was touched.
            other.gameObject.GetComponent<PlayerFire>().boomerangIsShooted = false;
        }

        if (other.gameObject.tag == "Tile")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
            // Looks up the player by object name rather than by tag. The local variable hides the
            // player field.
            GameObject player = GameObject.Find("Player");
            player.GetComponent<PlayerFire>().boomerangIsShooted = false;
        }
    }

    IEnumerator Boomerang()
    {
        yield return new WaitForSeconds(0.2f);
        if (slowDown == false)
        {
            transform.Translate(Vector2.right * -speed * 0.2f * Time.deltaTime);
            yield return new WaitForSeconds(0.2f);
            transform.Translate(Vector2.right * -speed * 0.02f * Time.deltaTime);
            yield return new WaitForSeconds(0.2f);
            slowDown = true;
        }
        float newSpeed = 2f;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Only the direction of the assigned vector sets the rotation, so the scale factors do not
        // change where it points. The next Update then moves the boomerang along this new right
        // axis.
        transform.right = (((player.transform.position) - transform.position) * newSpeed * 0.01f * Time.deltaTime);
        yield return new WaitForSeconds(0.2f);
        transform.right = (((player.transform.position) - transform.position) * newSpeed * 0.1f * Time.deltaTime);
    }

    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
