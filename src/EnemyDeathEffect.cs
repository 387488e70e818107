/*
 * Removes its object about 0.8 seconds after it begins updating. A new waiting coroutine starts
 * every frame, and the first to finish destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyDeathEffect : MonoBehaviour {


    public Sprite[] enemyDeathSprite;
    void Start()
    {
      

    }
    void Update () {
        StartCoroutine(EnemyDeath());
    }
    

    IEnumerator EnemyDeath()
    {
        yield return new WaitForSeconds(0.8f);
        Destroy(gameObject);
    }
}
