/*
 * Runs the same nearest-target turret as the other base, but with a fixed turn rate. Each frame it
 * collects Enemy objects and one EnemyHero, aims at the closest, and fires when the cooldown has
 * expired and the target is inside the squared range. Bullet collisions lower baseHealth. Once
 * baseHealth is zero or less, Update spawns the destruction effect and destroys the parent object.
 */
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ThunderFireBase : MonoBehaviour
{
    /// <summary>
    /// Seconds between shots. The cooldown is reset to this on firing and counts down each frame.
    /// </summary>
    public float fireDelay;
    /// <summary>
    /// Local muzzle offset, rotated with the turret so shots leave from the side facing the target.
    /// </summary>
    public Vector3 bulletOffset = new Vector3(1f, 0f, 0f);
    private float coolDownTimer;
    /// <summary>
    /// Fixed turn rate of 360 degrees per second. At 60 frames per second the turret turns at most
    /// 6 degrees a frame.
    /// </summary>
    private float rotSpeed = 360;

    public GameObject bulletPrefab;
    /// <summary>
    /// Needs at least one entry, because element 0 holds the latest vector to the target.
    /// </summary>
    public Vector3[] vectorToTarget;
    public List<GameObject> enemyList = new List<GameObject>();

    public float baseHealth;
    public GameObject baseDestroy;

    public int shootingRange;

    void Start()
    {

    }
    void Update()
    {

        coolDownTimer -= Time.deltaTime;

        enemyList = new List<GameObject>();

        //search for enemies
        if (GameObject.FindGameObjectWithTag("Enemy") != null)
        {
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
        }
        if (GameObject.FindGameObjectWithTag("EnemyHero") != null)
        { enemyList.Add(GameObject.FindGameObjectWithTag("EnemyHero")); }

        //remove all null
        enemyList.RemoveAll(item => item == null);


        //sort for closest enemy
        if (enemyList.Any())
        {

            // Nearest enemy first, by distance from this turret.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null)
            {
                //get vector for closest enemy
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;

                //rotate turret to look at closest enemy
                Vector3 normalizedVectorToTarget = vectorToTarget[0];
                normalizedVectorToTarget.Normalize();
                float angle = Mathf.Atan2(normalizedVectorToTarget.y, normalizedVectorToTarget.x) * Mathf.Rad2Deg;
                Quaternion rotateTowardsRotation = Quaternion.Euler(new Vector3(0, 0, angle));

                //set rotation for shooting
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rotateTowardsRotation, rotSpeed * Time.deltaTime);
            }
        }

        //check timer and range for shooting
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0f && enemyList.Any())
        {
            // shootingRange is a squared distance: 16 allows firing out to 4 units. Both the range
            // and the cooldown must pass in the same frame.
            coolDownTimer = fireDelay;

            //shooting bullet
            Vector3 firePosition = transform.rotation * bulletOffset;
            GameObject newBullet = Instantiate(bulletPrefab, transform.position + firePosition, transform.rotation);

        }
        //end shoot

        //play destroy base
        if (baseHealth <= 0f)
        {
            PlayBaseDestroy();
            // Destroys the parent, taking this turret with it.
            Destroy(transform.parent.gameObject);
        }


    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "EnemyBullet")
        {
            // Damage comes from the first bullet component type found. An object of another type
            // causes no loss.
            if (other.gameObject.GetComponent<EnemyHeroBullet>() != null)
                baseHealth -= other.gameObject.GetComponent<EnemyHeroBullet>().damageToGive;
            else if (other.gameObject.GetComponent<Enemy_Bullet>() != null)
                baseHealth -= other.gameObject.GetComponent<Enemy_Bullet>().damageToGive;
            else if (other.gameObject.GetComponent<Enemy7FrozenBullet>() != null)
                baseHealth -= other.gameObject.GetComponent<Enemy7FrozenBullet>().damageToGive;
            else if (other.gameObject.GetComponent<Enemy8ToxicBullet>() != null)
                baseHealth -= other.gameObject.GetComponent<Enemy8ToxicBullet>().damageToGive;
            else if (other.gameObject.GetComponent<Enemy10DelayFireRateBullet>() != null)
                baseHealth -= other.gameObject.GetComponent<Enemy10DelayFireRateBullet>().damageToGive;

        }
        else if (other.gameObject.tag == "NanotadpSpaceshipBullet")
            baseHealth -= other.gameObject.GetComponent<SpaceshipBulletControl>().damageToGive;
    }

    void PlayBaseDestroy()
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }//PlayBaseDestroy
}
