using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Burst turret aimed at "Army" and "Player" units; it checks its own health every frame and
/// destroys only its own object.
/// </summary>
public class EHMachineBase : MonoBehaviour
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

        // A new list each frame drops any unit destroyed since the last frame.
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
            // Distance sort leaves the closest unit at index 0, the only one aimed at.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));

            if (enemyList[0] != null) //Base focus on closest enemy and rotate towards.
            {
                // Needs at least one element in vectorToTarget set in the Inspector.
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 direction2 = vectorToTarget[0];
                direction2.Normalize();
                // Subtracting 90 degrees aims the sprite's up axis at the target.
                float Angle = Mathf.Atan2(direction2.y, direction2.x) * Mathf.Rad2Deg - 90f;
                Quaternion q2 = Quaternion.AngleAxis(Angle, Vector3.forward);
                // With rotSpeed at 360 the Lerp factor is clamped to 1 whenever a frame lasts
                // longer than about 1/360 s, so in practice the turret snaps onto the target.
                transform.rotation = Quaternion.Lerp(transform.rotation, q2, rotSpeed * Time.deltaTime);
            }
        }


        // The range test uses squared distance, so shootingRange is the square of the reach. The
        // cooldown is reset as the burst starts, and the burst lasts about 0.2 s, so fireDelay
        // should be longer than that for bursts not to overlap.
        if (enemyList.Any() && vectorToTarget[0].sqrMagnitude < shootingRange && coolDownTimer <= 0 && enemyList.Any()) //Start coroutine for shotgun mechanic when enemies are in range.
        {
            coolDownTimer = fireDelay;
            StartCoroutine(MachineGun());
        }


        // The health check runs after firing, so a turret at zero health can still start one last
        // burst in that frame.
        if (baseHealth <= 0) //If base has no health, destroy.
        {
            PlayBaseDestroy();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Picks one of three firing orders over firepoints 1 to 3: about 30% start at 1, 30% at 2 and
    /// 40% at 3. Shots are 0.1 s apart; firepoints 4 and 5 are not used.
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
    private void PlayBaseDestroy() //Spawn explosion particle when base is destroyed.
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }

}
