/*
 * Drives an escort turret that tracks the nearest target in a list its radar fills, turns toward
 * it at a capped rate and fires on a cooldown. EnemyDetected and EnemyEliminated are the calls
 * that change the list from outside. Each frame, Update drops destroyed entries, sorts the list by
 * distance, rotates the turret and shoots. With no targets, Update turns toward an angle taken
 * from the player's position, and LateUpdate then sets the rotation to the player's own rotation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EscortNormal : MonoBehaviour
{
    //Initialization
    public GameObject bulletPrefab;
    /// <summary>
    /// Seconds between shots. Start halves it once when the body condition holds.
    /// </summary>
    public float fireDelay;
    /// <summary>
    /// Starts at zero and counts down each frame, so the first shot fires as soon as a target
    /// exists.
    /// </summary>
    private float coolDownTimer;
    public List<GameObject> enemyList = new List<GameObject>();
    public GameObject enemy;
    public Vector3 bulletOffset = new Vector3(1f, 0f, 0f);
    /// <summary>
    /// Only element 0 is written, so the array needs at least one element once a target exists.
    /// </summary>
    public Vector3[] vectorToTarget;
    private float rotSpeed = 180f;
    private float searchEnemyTime;
    private GameObject player;
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        //Check if escort exist and is the same, so it can set the fireDelay faster!
        if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 8
            || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 8
            || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 8)
        {
            fireDelay *= 0.5f;
        }
       
    }
    // Update is called once per frame
    private void LateUpdate()
    {
        // LateUpdate runs after Update. With no targets, it replaces Update's gradual turn with
        // the player's exact rotation.
        if(!enemyList.Any())
        {
            player = GameObject.FindWithTag("Player");
            Quaternion tarPos = player.transform.rotation;
            gameObject.transform.rotation = tarPos;
        }
    }
    void Update()
    {
        coolDownTimer -= Time.deltaTime;
        searchEnemyTime -= Time.deltaTime;
        // Drops targets that were destroyed without a radar exit, before the sort reads their
        // transforms.
        enemyList.RemoveAll(item => item == null);
        if (enemyList.Any())
        {
            // Sorts nearest first every frame, so index 0 is the target. For example, with targets
            // at distances 5 and 2, the one at 2 moves to the front.
            enemyList.Sort((x, y) => Vector3.Distance(transform.position,x.transform.position).CompareTo(Vector3.Distance(transform.position,y.transform.position)));
            if (enemyList.Any())
            {
                vectorToTarget[0] = enemyList[0].transform.position - transform.position;
                Vector3 vectorlegth = vectorToTarget[0];
                vectorlegth.Normalize();
                float angle = Mathf.Atan2(vectorlegth.y, vectorlegth.x) * Mathf.Rad2Deg;
                Quaternion targetRotation = Quaternion.Euler(0, 0, angle);
                // Turns at most rotSpeed degrees per second. At 180 with a 0.02 s frame, that is
                // up to 3.6 degrees per frame.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);
            }
          
        }

        else
        {          
             Vector3 playerPosition = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>().position;
            // The angle comes from the player's world position taken as a vector from the origin,
            // not from the escort. A player at (0, 3) gives 90 degrees.
            playerPosition.Normalize();
            float angle = Mathf.Atan2(playerPosition.y, playerPosition.x) * Mathf.Rad2Deg;
            Quaternion targetRotation = Quaternion.Euler(0, 0, angle);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);

        }
        // Fires only when a target exists. bulletOffset is rotated into the escort's facing, so
        // (1, 0, 0) at 90 degrees spawns the bullet one unit above the escort.
        if (coolDownTimer <= 0 && enemyList.Any())
        {
            coolDownTimer = fireDelay;
            Vector3 bulletPosition = transform.rotation * bulletOffset;
            GameObject bullet = Instantiate(bulletPrefab, transform.position + bulletPosition, transform.rotation);
        }
    }
    public void EnemyDetected(GameObject enemyObject)
    {
        enemyList.Add(enemyObject);
    }
    public void EnemyEliminated(GameObject enemyObject)
    {
        enemyList.Remove(enemyObject);
    }
}
