using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Burst turret aimed at "Enemy" and "EnemyHero" units; it takes bullet damage and removes its
/// parent object when destroyed.
/// </summary>
public class MachineFireBase : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float fireDelay;
    float coolDownTimer;
    float rotSpeed = 360f;
    public List<GameObject> enemyList = new List<GameObject>();
    public Vector3[] vectorToTarget;
    public GameObject machineFirepoint1;
    public GameObject machineFirepoint2;
    public GameObject machineFirepoint3;
    public GameObject machineFirepoint4;
    public GameObject machineFirepoint5;
    public GameObject player;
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

        enemyList = new List<GameObject>();
        // The list is rebuilt every frame so destroyed units drop out.
        if (GameObject.FindGameObjectWithTag("Enemy") != null) //List of all esnemies and gameobject with player tag to enemyList.
        {
            enemyList.AddRange((GameObject.FindGameObjectsWithTag("Enemy")));
        }
        if (GameObject.FindGameObjectWithTag("EnemyHero") != null)
        {
            enemyList.Add(GameObject.FindGameObjectWithTag("EnemyHero"));
        }
        enemyList.RemoveAll(item => item == null); //Remove null in enemyList and sort items to find closest enemy.

        if (enemyList.Any())
        {
            // The sort leaves the closest unit at index 0.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null)
            {
                //Base focus on closest enemy and rotate towards.
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                // vectorToTarget needs at least one element set in the Inspector, or the
                // assignment above throws.
                Vector3 direction2 = vectorToTarget[0];
                direction2.Normalize();
                // No -90 offset, so the sprite's right axis faces the target.
                float Angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg;
                Quaternion q2 = Quaternion.Euler(0f, 0f, Angle);
                // Turns at most 360 degrees per second, so a target behind the turret takes up to
                // half a second to face.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, q2, rotSpeed * Time.deltaTime); //Rotate slowly to enemy instead of snapping onto enemy.
            }
        }

        // shootingRange is compared with the squared distance, so 36 means 6 units. Bursts last
        // about 0.2 s, so a fireDelay shorter than that lets bursts overlap.
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0 && enemyList.Any()) //Start coroutine for shotgun mechanic when enemies are in range.
        {
            coolDownTimer = fireDelay;
            // player is looked up again on each burst but is not used in the burst itself.
            player = GameObject.FindGameObjectWithTag("Player");
            StartCoroutine(MachineGun());
        }

        // Checked after firing, so a turret at zero health may still fire once in its last frame.
        if (baseHealth <= 0) //If base has no health, spawn particle and destroy towers.
        {
            PlayBaseDestroy();
            Destroy(transform.parent.gameObject);
        }
    }

    /// <summary>
    /// One of three orders over firepoints 1 to 3 is chosen: 30% start at 1, 30% at 2 and 40% at 3.
    /// Shots are 0.1 s apart, and firepoints 4 and 5 are unused.
    /// </summary>
    private IEnumerator MachineGun() //Coroutine for shooting shotgun spread mechanic, each one may spawn in any order.
    {
        float randomNumber = Random.value;
        if (randomNumber <= 0.3)
        {
            Instantiate(bulletPrefab, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation);
        }

        else if (randomNumber > 0.3 && randomNumber <= 0.6)
        {
            Instantiate(bulletPrefab, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation);
        }

        else
        {
            Instantiate(bulletPrefab, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation);
            yield return new WaitForSeconds(0.1f);
            Instantiate(bulletPrefab, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation);
        }
    }

    /// <summary>
    /// Damage is applied once per collision start; the first matching bullet component decides the
    /// amount.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other) //Aliens shooting at base deal damage based on their bullet scripts.
    {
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
            // Throws if a "NanotadpSpaceshipBullet" object lacks SpaceshipBulletControl.
            baseHealth -= other.gameObject.GetComponent<SpaceshipBulletControl>().damageToGive;
        }
    }

    private void PlayBaseDestroy() //Spawn explosion particle when base is destroyed.
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }
}
