/*
 * Runs a short-lived escort that exists for three seconds, aims at the nearest enemy in the scene
 * and fires bullets on its own layer at a fixed delay. It fills its own target list by searching
 * the scene for Enemy and EnemyHero tags whenever the list is empty. Each frame it then drops
 * destroyed entries, sorts by distance, turns and shoots.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LittleEscort : MonoBehaviour
{
    //Initialization
    public GameObject bulletPrefab;
    public float fireDelay;
    private float coolDownTimer;
    public List<GameObject> enemyList = new List<GameObject>();
    public Vector3 bulletOffset = new Vector3(1f, 0f, 0f);
    /// <summary>
    /// Only index 0 is written, so the array needs at least one element once a target exists.
    /// </summary>
    public Vector3[] vectorToTarget;
    /// <summary>
    /// Degrees per second, so a 0.02 s frame turns the escort up to 7.2 degrees.
    /// </summary>
    private float rotSpeed = 360f;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the escort three seconds after start, with or without targets.
        Destroy(gameObject, 3f);
    }
    // Update is called once per frame
    void Update()
    {
        coolDownTimer -= Time.deltaTime;
        // Searches only when the list is empty. Since entries leave the list only when destroyed,
        // a found group is kept until all of it is gone, and enemies that appear meanwhile are not
        // added.
        if (!enemyList.Any())
        {
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("Enemy"));
            enemyList.AddRange(GameObject.FindGameObjectsWithTag("EnemyHero"));
        }

        // Destroyed entries read as null and are removed before the sort reads their transforms.
        enemyList.RemoveAll(item => item == null);

        if (enemyList.Any())
        {
            enemyList.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));
            if (enemyList.Any())
            {
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 vectorlegth = vectorToTarget[0];
                vectorlegth.Normalize();
                float angle = Mathf.Atan2(vectorlegth.y, vectorlegth.x) * Mathf.Rad2Deg;
                Quaternion targetRotation = Quaternion.Euler(0, 0, angle);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);
            }
        }
        else
        {
            // The angle is taken from the player's world position as a vector from the origin. A
            // player at (3, 0) gives 0 degrees.
            Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>().position;
            playerPosition.Normalize();
            float angle = Mathf.Atan2(playerPosition.y, playerPosition.x) * Mathf.Rad2Deg;
            Quaternion targetRotation = Quaternion.Euler(0, 0, angle);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);
        }
        if (coolDownTimer <= 0 && enemyList.Any())
        {
            coolDownTimer = fireDelay;
            Vector3 bulletPosition = transform.rotation * bulletOffset;
            GameObject bullet = Instantiate(bulletPrefab, transform.position + bulletPosition, transform.rotation);
            // The bullet takes the escort's layer, so any layer-based collision rules that apply
            // to the escort also apply to its shots.
            bullet.layer = gameObject.layer;
        }
    }
}
