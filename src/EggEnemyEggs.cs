/*
 * Five seconds after it spawns, the egg is replaced by a furiousEnemy at the same position and
 * rotation, and the egg is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EggEnemyEggs : MonoBehaviour {
    
    public GameObject furiousEnemy;

	void Start () {
        StartCoroutine("InstantiateFurious");
	
	}

    IEnumerator InstantiateFurious() {
        yield return new WaitForSeconds(5f);
        Instantiate(furiousEnemy, transform.position, transform.rotation);
        Destroy(gameObject);
    }
  
}
