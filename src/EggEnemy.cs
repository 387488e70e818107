/*
 * Stops this enemy and lays eggs while the player is close horizontally, and turns it toward the
 * player. Update looks for the object tagged "Player" until one is found. It sets
 * EnemyHealth.speed to 0 within 4.5 units on x and to 5 beyond that, and starts InstantiateEnemy
 * unless one is already pending. That coroutine waits three seconds, spawns eggs at eggPosition
 * and clears isInstantiated so the next egg can follow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EggEnemy : MonoBehaviour {

    private Transform player;
    private float rot_speed = 90.0f; 
    private bool isInstantiated;
    public GameObject eggs;
    public GameObject eggPosition;

    private void Start() {
        isInstantiated = false;
    }
	void Update () {
        if(player == null) {
            GameObject red = GameObject.FindGameObjectWithTag("Player");
            if (red != null) {
                player = red.transform;
            }
        }
        if (player == null)
        {
            return;
        }
        Vector3 createEggPosition = player.position;

        // Only x counts: a player at x=10 and an enemy at x=6 are 4 apart, which is in range
        // whatever the y gap.
        if(Mathf.Abs(createEggPosition.x - transform.position.x) <= 4.5)
        {
            gameObject.GetComponent<EnemyHealth>().speed = 0;

            if(!isInstantiated) {
                StartCoroutine(InstantiateEnemy());
                isInstantiated = true;
            }
        }
        else
        {
            gameObject.GetComponent<EnemyHealth>().speed = 5f;
        }

        //The direction is a vector that points from the enemy to the player
        Vector3 dir = player.position - transform.position;

        //Normalize the vector
        dir.Normalize();

        //Calculate atan2 (Y/X) in degrees
        float zAngle = Mathf.Atan2(dir.y, dir.x) * 180 / Mathf.PI;
        Quaternion q = Quaternion.Euler(0, 0, zAngle);
        // Turns at most rot_speed degrees per second, so about 1.5 degrees per frame at 60 frames
        // per second.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, q, rot_speed * Time.deltaTime);
	}
    IEnumerator InstantiateEnemy() {        
        yield return new WaitForSeconds(3.0f);
        Instantiate(eggs, eggPosition.transform.position, new Quaternion(0,0,0,0));
        isInstantiated = false;
    }
}
