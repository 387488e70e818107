/*
 * Every fire_delay seconds spawns bullet_prefab at every firePoint in the same frame. The timer
 * starts at 0, so the first burst comes on the first frame.
 */
using UnityEngine;

public class RevengeBossFire : MonoBehaviour {

    public GameObject[] firePoint;
    public GameObject bullet_prefab;
    public float fire_delay;
    private float cool_down_timer;

    private void Update() {
        cool_down_timer -= Time.deltaTime;
        if(cool_down_timer <= 0) {
            cool_down_timer = fire_delay;
            for (int i = 0; i < firePoint.Length; i++) {
                Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation);                
            }
        }
    }
}
