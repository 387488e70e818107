/*
 * Homing escort projectile that steers toward the nearest enemy, counts down its lifetime and
 * damages enemies on contact. Each physics step it refreshes a cached enemy list, sorts it by
 * distance and turns toward the closest entry. When the active character wears body 8 and
 * BodySelection has set bodyEscortAttackIsActivated, its damage is raised once. Expiry or a hit on
 * an enemy, tile, wall or house spawns the bulletDestroy effect and removes the bullet.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class EscortAimingBullet : MonoBehaviour
{
    public List<GameObject> enemyList = new List<GameObject>();
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;

    public GameObject bulletDestroy;

    /// <summary>
    /// Only element 0 is written, so the array needs at least one element.
    /// </summary>
    public Vector3[] vectorToTarget;

    private GameObject player;

    private bool escortAttackAdded;
    public bool bodyEscortAttackIsActivated;

    // Start is called before the first frame update
    void Start()
    {
        bodyEscortAttackIsActivated = false;
        escortAttackAdded = false;

        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so lifetime drains in
        // physics time.
        bulletLifeTime -= Time.deltaTime;

        // Enemies are searched for only when the cache is empty; with none in the scene the bullet
        // flies straight along its local right.
        if (!enemyList.Any())
        {
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
            if (!enemyList.Any())
                transform.Translate(Vector2.right * speed * Time.deltaTime);
        }

        // Destroyed enemies compare equal to null in Unity, so this drops them before sorting.
        enemyList.RemoveAll(item => item == null);
        if (enemyList.Any())
        {
            // Sorting ascending by distance puts the nearest enemy at index 0.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));
            if (enemyList.Any())
            {
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                // Example: a target straight above gives Atan2(1, 0), which is 90 degrees, so the
                // bullet's right axis turns to face up.
                float angle = Mathf.Atan2(vectorToTarget[0].y, vectorToTarget[0].x) * Mathf.Rad2Deg;

                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                // The Slerp fraction is deltaTime times speed, so faster bullets also turn faster;
                // moving along local right then follows the new heading.
                transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * speed);
                transform.Translate(Vector2.right * speed * Time.deltaTime);
            }
        }

        // The 1.5x bonus applies once, while the active character wears body 8.
        if (player != null && (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 8 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 8 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 8) && bodyEscortAttackIsActivated == true && escortAttackAdded == false)
        {
            damageToGive *= 1.5f;
            escortAttackAdded = true;
        }

        if (bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, and several fixed steps can run in one
            // frame; disabling stops further steps from spawning more destroy effects.
            enabled = false;
        }

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            PlayBulletDestroy();
            Destroy(gameObject);
        }


        // Scenery collisions remove the bullet without dealing damage.
        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "Walls" || other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }

    }

    private void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }



}
