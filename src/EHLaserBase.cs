using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Targets units tagged "Army" or "Player", rotating to face the nearest and firing one shot per
/// cooldown while it is in range.
/// </summary>
public class EHLaserBase : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float fireDelay;
    float coolDownTimer;
    public Vector3 bulletOffset = new Vector3(1, 0, 0);
    float rotSpeed = 360f;
    public List<GameObject> enemyList = new List<GameObject>();
    public Vector3[] vectorToTarget;
    public int shootingRange;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        coolDownTimer -= Time.deltaTime; //Cooldown timer to fire bullets.

        // Rebuilt from scratch every frame, so the list never holds units from an earlier frame.
        enemyList = new List<GameObject>();
        if (GameObject.FindGameObjectWithTag("Army") != null) //List of all armies and gameobject with player tag to enemyList.
        {
            enemyList.AddRange((GameObject.FindGameObjectsWithTag("Army")));
        }
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            // FindGameObjectWithTag returns just one object, so only one "Player" is ever added
            // even if several exist.
            enemyList.Add(GameObject.FindGameObjectWithTag("Player"));
        }

        enemyList.RemoveAll(item => item == null); //Remove null in enemyList and sort items to find closest enemy.

        if (enemyList.Any())
        {
            // Sorting by distance puts the nearest unit first; only index 0 is used afterwards.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null) //Base focus on closest enemy and rotate towards.
            {
                // vectorToTarget must be given at least one element in the Inspector, or this
                // assignment throws.
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 direction2 = vectorToTarget[0];
                direction2.Normalize();
                // The minus 90 degrees turns the sprite's up axis, not its right axis, towards the
                // target.
                float Angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg - 90f;
                Quaternion q2 = Quaternion.Euler(0f, 0f, Angle);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, q2, rotSpeed * Time.deltaTime);
            }
        }

        // sqrMagnitude is a squared distance, so shootingRange is compared as a squared value: a
        // range of 25 reaches 5 units. With no targets the vector keeps its last value, but the
        // Any() check blocks firing.
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0 && enemyList.Any()) //Fires bullets when enemies ae in range.
        {
            coolDownTimer = fireDelay;
            Vector3 rotatedVector = transform.rotation * bulletOffset;
            GameObject bullet = Instantiate(bulletPrefab, transform.position + rotatedVector, transform.rotation);
        }
    }

}
