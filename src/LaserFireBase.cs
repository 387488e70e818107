using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turret aimed at "Enemy" and "EnemyHero" units; it takes damage from enemy bullets and, when
/// destroyed, removes its parent object.
/// </summary>
public class LaserFireBase : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float fireDelay;
    float coolDownTimer;
    public Vector3 bulletOffset = new Vector3(1, 0, 0);
    public float rotSpeed;
    public List<GameObject> enemyList = new List<GameObject>();
    public Vector3[] vectorToTarget;
    public float baseHealth;
    public GameObject baseDestroy;
    public int shootingRange;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// rotSpeed is set in the Inspector here; if left at zero, the turret never turns.
    /// </summary>
    void Update()
    {
        coolDownTimer -= Time.deltaTime; //Cooldown timer to fire bullets.

        enemyList = new List<GameObject>(); //List of all enemyy and gameobject with player tag to enemyList.
        if (GameObject.FindGameObjectWithTag("Enemy") != null)
        {
            enemyList.AddRange((GameObject.FindGameObjectsWithTag("Enemy")));
        }
        if (GameObject.FindGameObjectWithTag("EnemyHero") != null)
        {
            // Only one "EnemyHero" is added, because FindGameObjectWithTag returns a single
            // object.
            enemyList.Add(GameObject.FindGameObjectWithTag("EnemyHero"));
        }

        enemyList.RemoveAll(item => item == null); //Remove null in enemyList and sort items to find closest enemy.

        if (enemyList.Any())
        {
            // Nearest first; only index 0 is aimed at.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null) //Base focus on closest enemy and rotate towards.
            {
                // vectorToTarget must have at least one element set in the Inspector.
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 direction2 = vectorToTarget[0];
                direction2.Normalize();
                // No 90-degree offset, so the sprite's right axis faces the target, matching the
                // bulletOffset along x.
                float Angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg;
                Quaternion q2 = Quaternion.Euler(0f, 0f, Angle);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, q2, rotSpeed * Time.deltaTime); //Rotate slowly to enemy instead of snapping onto enemy.
            }
        }

        // The range is compared with a squared distance: shootingRange 100 reaches 10 units.
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0 && enemyList.Any()) //Fires bullets when enemies are in range.
        {
            coolDownTimer = fireDelay;
            Vector3 rotatedVector = transform.rotation * bulletOffset;
            GameObject bullet = Instantiate(bulletPrefab, transform.position + rotatedVector, transform.rotation);
        }

        if (baseHealth <= 0f) //If base has no health, spawn particle and destroy towers.
        {
            PlayBaseDestroy();
            Destroy(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// Each hit is handled once, when the collision begins; staying in contact deals no more
    /// damage.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) //Aliens shooting at base deal damage based on their bullet scripts.
    {
        // An "EnemyBullet" with none of the listed components deals no damage; the first component
        // found decides the amount.
        if (other.gameObject.tag == "EnemyBullet")
        {
            if (other.gameObject.GetComponent<EnemyHeroBullet>() != null)
            {
                baseHealth -= other.gameObject.GetComponent<EnemyHeroBullet>().damageToGive;
            }
            else if (other.gameObject.GetComponent<Enemy_Bullet>() != null)
            {
                baseHealth -= other.gameObject.GetComponent<Enemy_Bullet>().damageToGive;
            }
            else if (other.gameObject.GetComponent<Enemy7FrozenBullet>() != null)
            {
                baseHealth -= other.gameObject.GetComponent<Enemy7FrozenBullet>().damageToGive;
            }
            else if (other.gameObject.GetComponent<Enemy8ToxicBullet>() != null)
            {
                baseHealth -= other.gameObject.GetComponent<Enemy8ToxicBullet>().damageToGive;
            }
            else if (other.gameObject.GetComponent<Enemy10DelayFireRateBullet>() != null)
            {
                baseHealth -= other.gameObject.GetComponent<Enemy10DelayFireRateBullet>().damageToGive;
            }
        }
        //Nanotadp shooting at towers deal damage based on script.
        else if (other.gameObject.tag == "NanotadpSpaceshipBullet")
        {
            // Assumes every "NanotadpSpaceshipBullet" carries SpaceshipBulletControl, or this
            // throws.
            baseHealth -= other.gameObject.GetComponent<SpaceshipBulletControl>().damageToGive;
        }
    }

    private void PlayBaseDestroy() //Spawn explosion particle when base is destroyed.
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }
}
