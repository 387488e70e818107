using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Same targeting as the other "Army"-facing turrets, firing a single shot from bulletOffset
/// rotated into the turret's facing.
/// </summary>
public class EHSlow : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float fireDelay;
    float coolDownTimer;
    float rotSpeed = 360f;
    public List<GameObject> enemyList = new List<GameObject>();
    public Vector3[] vectorToTarget;
    public Vector3 bulletOffset = new Vector3(1, 0, 0);
    public float baseHealth;
    public GameObject baseDestroy;
    public int shootingRange;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        coolDownTimer -= Time.deltaTime; //Cooldown timer to fire bullets.

        // Rebuilt every frame, so units destroyed since the last frame are dropped.
        enemyList = new List<GameObject>();
        if (GameObject.FindGameObjectWithTag("Army") != null) //List of all armies and gameobject with player tag to enemyList.
        {
            enemyList.AddRange((GameObject.FindGameObjectsWithTag("Army")));
        }
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            enemyList.Add(GameObject.FindGameObjectWithTag("Player"));
        }

        enemyList.RemoveAll(item => item == null); //Remove null in enemyList and sort items to find closest enemy.

        if (enemyList.Any())
        {
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null) //Base focus on closest enemy and rotate towards.
            {
                // At least one element of vectorToTarget must be set in the Inspector.
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 direction2 = vectorToTarget[0];
                direction2.Normalize();
                // The minus 90 degrees points the sprite's up axis at the target.
                float Angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg - 90f;
                Quaternion q2 = Quaternion.AngleAxis(Angle, Vector3.forward);
                // The Lerp factor rotSpeed * deltaTime clamps to 1 at normal frame rates, so the
                // turret turns almost at once.
                transform.rotation = Quaternion.Lerp(transform.rotation, q2, rotSpeed * Time.deltaTime);
            }
        }

        // shootingRange is compared with a squared distance, so 16 means a reach of 4 units.
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0 && enemyList.Any()) //Fires bullets when enemies are in range.
        {
            coolDownTimer = fireDelay;
            Vector3 rotatedVector = transform.rotation * bulletOffset;
            GameObject bullet = Instantiate(bulletPrefab, transform.position + rotatedVector, transform.rotation);
        }

        if (baseHealth <= 0) //If base has no health, destroy
        {
            PlayBaseDestroy();
            Destroy(gameObject);
        }
    }

    private void PlayBaseDestroy() //Spawn explosion particle when base is destroyed.
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }
}
