/*
 * Spawns bullet_prefab at each bullet point's position and rotation whenever a countdown hits
 * zero. The countdown then refills with fire_delay, and the first volley fires on the first frame.
 */
using UnityEngine;

public class DoubleFireBossBullet : MonoBehaviour {

	public GameObject[] bulletPoint;
    public GameObject bullet_prefab;

    public float fire_delay;
    private float cool_down_timer;
	
	// Update is called once per frame
	void Update () {

        cool_down_timer -= Time.deltaTime;

        if (cool_down_timer <= 0)
        {
            cool_down_timer = fire_delay;
			for(int i = 0; i< bulletPoint.Length; i++)
			{
				Instantiate(bullet_prefab, bulletPoint[i].transform.position, bulletPoint[i].transform.rotation);
            }
        }
	}
}
