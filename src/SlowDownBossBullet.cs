/*
 * Fires a volley every fire_delay seconds, with one bullet_prefab at each point's position and
 * rotation. The timer starts at zero, so the first volley spawns on the first frame.
 */
using UnityEngine;

public class SlowDownBossBullet : MonoBehaviour
{
    public GameObject[] bulletPoint;
    public GameObject bullet_prefab;

    public float fire_delay;
    private float cool_down_timer;


    void Update()
    {
        cool_down_timer -= Time.deltaTime;

        if (cool_down_timer <= 0)
        {
            cool_down_timer = fire_delay;

            for (int i = 0; i < bulletPoint.Length; i++)
            {
                Instantiate(bullet_prefab, bulletPoint[i].transform.position, bulletPoint[i].transform.rotation);
            }
        }
    }
}
