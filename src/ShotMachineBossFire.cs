/*
 * Every fire_delay seconds starts a sweep that fires at each firePoint from first to last, 0.1
 * seconds apart, pauses for 0.3 seconds, then sweeps back from last to first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotMachineBossFire : MonoBehaviour {

    public GameObject[] firePoint;
    public GameObject bullet_prefab;
    public float fire_delay;
    private float cool_down_timer;

    private void Update() {
        cool_down_timer -= Time.deltaTime;
        if(cool_down_timer <= 0) {
            cool_down_timer = fire_delay;
            StartCoroutine(Fire());
        }
    }
    IEnumerator Fire() {
        for (int i = 0; i < firePoint.Length; i++) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation);
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.3f);
        // With four points a sweep takes 0.4 + 0.3 + 0.4 = 1.1 seconds, and the last point fires
        // twice, 0.4 seconds apart.
        for (int i = firePoint.Length-1; i >= 0; i--) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation); 
            yield return new WaitForSeconds(0.1f);
        }
    }
}
