/*
 * Every fire_delay seconds starts a volley that fires bullet_prefab from each firePoint in order,
 * 0.2 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MachineBossFire : MonoBehaviour {

    public GameObject[] firePoint;
    public GameObject bullet_prefab;
    public float fire_delay;
    private float cool_down_timer;

    private void Update() {
        cool_down_timer -= Time.deltaTime;
        if(cool_down_timer <= 0) {
            cool_down_timer = fire_delay;
            // The timer starts at 0, so the first volley comes on the first frame. With five
            // points a volley lasts about a second, and a shorter fire_delay makes volleys
            // overlap.
            StartCoroutine(Fire());
        }
    }
    IEnumerator Fire() {
        for (int i = 0; i < firePoint.Length; i++) {
            Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation); 
            yield return new WaitForSeconds(0.2f);
        }
    }
    
}
