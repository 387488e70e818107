/*
 * Fires bursts of four bullets from one fire point. A countdown starts each burst, first after one
 * second and then every fire_delay seconds, and each burst runs as its own coroutine.
 */
using UnityEngine;
using System.Collections;

public class GreedyBossFire : MonoBehaviour
{
    public Transform greedyBossFirePoint;
    public GameObject bullet_prefab;

    public float fire_delay = 0.5f;
    private float cool_down_timer = 1f;


    void Update()
    {
        cool_down_timer -= Time.deltaTime;

        if (cool_down_timer <= 0)
        {
            cool_down_timer = fire_delay;
            StartCoroutine(Fire());
        }
    }

    IEnumerator Fire()
    {
        // Shots come 0.2 seconds apart, so one burst lasts 0.8 seconds. With the default
        // fire_delay of 0.5, a new burst starts before the previous one ends, and their shots
        // interleave.
        yield return new WaitForSeconds(0.2f);
        Instantiate(bullet_prefab, greedyBossFirePoint.position, greedyBossFirePoint.rotation);
        yield return new WaitForSeconds(0.2f); 
        Instantiate(bullet_prefab, greedyBossFirePoint.position, greedyBossFirePoint.rotation);
        yield return new WaitForSeconds(0.2f); 
        Instantiate(bullet_prefab, greedyBossFirePoint.position, greedyBossFirePoint.rotation);
        yield return new WaitForSeconds(0.2f);
        Instantiate(bullet_prefab, greedyBossFirePoint.position, greedyBossFirePoint.rotation);
    }
}
