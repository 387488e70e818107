/*
 * Every fire_delay seconds starts a coroutine that fires bullet_prefab from all firePoints at
 * once, three times in all, with 0.3 seconds before each burst.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplitBossFire : MonoBehaviour {

    public GameObject[] firePoint;
    public GameObject bullet_prefab;
    public float fire_delay;
    private float cool_down_timer;

    private void Update() {
        cool_down_timer -= Time.deltaTime;
        if(cool_down_timer <= 0) {
            cool_down_timer = fire_delay;
            // The timer starts at 0, so the first coroutine starts on the first frame and its
            // bursts land at 0.3, 0.6 and 0.9 seconds. A fire_delay under 0.9 lets successive
            // coroutines overlap.
            StartCoroutine(Fire());
        }
    }
    IEnumerator Fire() {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < firePoint.Length; i++) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation); 
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < firePoint.Length; i++) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation); 
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < firePoint.Length; i++) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation); 
        }
    }
    
}
