/*
 * Runs a rotating turret. Each frame it gathers every object tagged Enemy plus one tagged
 * EnemyHero, turns toward the nearest at a capped angular speed, and fires a bullet prefab when
 * that target is in range and the cooldown has run out. OnCollisionEnter2D subtracts each hit's
 * damageToGive from baseHealth. Update checks that health at the end of the frame and, at zero or
 * below, spawns the destruction effect and destroys the parent object.
 */
using Pathfinding;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SlowFireBase : MonoBehaviour
{
    /// <summary>
    /// Seconds between shots. coolDownTimer is set to this after each shot and falls by
    /// Time.deltaTime every frame.
    /// </summary>
    public float fireDelay;
    /// <summary>
    /// Muzzle point in the turret's local frame, rotated by the turret's rotation for each shot.
    /// (1,0,0) sits one unit along the local x axis, which the aiming turns toward the target.
    /// </summary>
    public Vector3 bulletOffset = new Vector3(1f, 0f, 0f);
    private float coolDownTimer;
    public float rotSpeed;

    public GameObject bulletPrefab;
    /// <summary>
    /// Only element 0 is used, so the array needs at least one entry or Update throws the first
    /// time it writes the target vector.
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
        // Only one EnemyHero is added: whichever object the single-tag search returns.
        if (GameObject.FindGameObjectWithTag("EnemyHero") != null)
        { enemyList.Add(GameObject.FindGameObjectWithTag("EnemyHero")); }

        //remove all null
        enemyList.RemoveAll(item => item == null);


        //sort for closest enemy
        if (enemyList.Any())
        {

            // Sorts by ascending distance, so index 0 is the nearest. Enemies 5 and 2 units away
            // end up with the 2-unit one first.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null)
            {
                //get vector for closest enemy
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;

                //rotate turret to look at closest enemy
                Vector3 normalizedVectorToTarget = vectorToTarget[0];
                normalizedVectorToTarget.Normalize();
                // Heading in degrees from +x. A target straight above gives Atan2(1,0) = 90, which
                // turns the local x axis toward it.
                float angle = Mathf.Atan2(normalizedVectorToTarget.y, normalizedVectorToTarget.x) * Mathf.Rad2Deg;
                Quaternion rotateTowardsRotation = Quaternion.Euler(new Vector3(0, 0, angle));

                //set rotation for shooting
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rotateTowardsRotation, rotSpeed * Time.deltaTime);
            }
        }

        //check timer and range for shooting
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0f && enemyList.Any())
        {
            // shootingRange is compared with the squared distance, so 25 allows shots out to 5
            // units. The turret fires along its current rotation even if it has not finished
            // turning.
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
            // Removes the whole parent object, so the turret must sit under a parent.
            Destroy(transform.parent.gameObject);
        }


    }//Update

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "EnemyBullet")
        {
            // Only the first matching bullet component deals damage. An EnemyBullet-tagged object
            // with none of these types does nothing.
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
    }//OnCollisionEnter2D

    void PlayBaseDestroy()
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }//PlayBaseDestroy
}
