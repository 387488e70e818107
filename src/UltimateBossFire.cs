/*
 * Cycles through three attacks, one per fire_delay interval. The first is a two-wave ring from
 * firePoint 0 to 11, the second a back-and-forth sweep over firePoint 12 to 21, and the third a
 * single doubleFireBullet from firePoint 22. fireTrigger holds the next attack, so the array needs
 * at least 23 entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UltimateBossFire : MonoBehaviour {

    public GameObject[] firePoint;
    public GameObject circularBullet;
    public GameObject doubleFireBullet;
    public GameObject shotMachineBullet;
    public float fire_delay;
    private float cool_down_timer;
    private int fireTrigger;

    private void Start() {
        // Without this the field would be 0, and no branch in Update would ever match.
        fireTrigger = 1;
    }
    private void Update() {
        cool_down_timer -= Time.deltaTime;
        // The timer starts at 0, so the ring fires on the first frame, then the order runs 1, 2, 3
        // and back to 1.
        if(cool_down_timer <= 0 && fireTrigger == 1) {
            cool_down_timer = fire_delay;         
            StartCoroutine(CircularFire());
            fireTrigger = 2;
        }
        else if(cool_down_timer <= 0 && fireTrigger == 2) {
            cool_down_timer = fire_delay;  
            StartCoroutine(ShotMachineFire());
            fireTrigger = 3;
        }
        else if(cool_down_timer <= 0 && fireTrigger == 3) {
            cool_down_timer = fire_delay; 
            Instantiate(doubleFireBullet, firePoint[22].transform.position, firePoint[22].transform.rotation);                                 
            fireTrigger = 1;            
        }
    }
    IEnumerator ShotMachineFire() {
        for (int i = 12; i < 22; i++) {
            Instantiate(shotMachineBullet, firePoint[i].transform.position, firePoint[i].transform.rotation);
            
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.3f);
        // The sweep takes 10 × 0.1 + 0.3 + 10 × 0.1 = 2.3 seconds, and point 21 fires twice in a
        // row.
        for (int i = 21; i >= 12; i--) {
            Instantiate(shotMachineBullet, firePoint[i].transform.position, firePoint[i].transform.rotation); 
            
            yield return new WaitForSeconds(0.1f);
        }
        
    }
    IEnumerator CircularFire() {
        for (int i = 0; i < 12; i++) {
            Instantiate(circularBullet, firePoint[i].transform.position, firePoint[i].transform.rotation); 
        }
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 12; i++) {
            Instantiate(circularBullet, firePoint[i].transform.position, firePoint[i].transform.rotation); 
        }         
    }
}
