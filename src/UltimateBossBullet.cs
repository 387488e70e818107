/*
 * Every fire_delay seconds spawns one bullet_prefab at each bulletPoint in a single frame.
 * cool_down_timer starts at 0, so the first burst fires on the first frame.
 */
using UnityEngine;

public class UltimateBossBullet : MonoBehaviour {

    public GameObject[] bulletPoint;
    public GameObject bullet_prefab;
    public float fire_delay;
    private float cool_down_timer;

    private void Update() {
        cool_down_timer -= Time.deltaTime;
        if(cool_down_timer <= 0) {
            cool_down_timer = fire_delay;
            for (int i = 0; i < bulletPoint.Length; i++) {
                Instantiate(bullet_prefab, bulletPoint[i].transform.position, bulletPoint[i].transform.rotation);
            }
            
        }
    }
}
