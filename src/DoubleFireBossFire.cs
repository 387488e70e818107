/*
 * Each time its countdown runs out, fires one bullet_prefab from every fire point and resets the
 * countdown to fire_delay. Because the timer starts at zero, firing begins on the first frame.
 */
using UnityEngine;

public class DoubleFireBossFire : MonoBehaviour {

	public GameObject[] firePoint;
    public GameObject bullet_prefab;

    public float fire_delay;
    private float cool_down_timer;
	
	// Update is called once per frame
	void Update () {

        cool_down_timer -= Time.deltaTime;

        if (cool_down_timer <= 0)
        {
            cool_down_timer = fire_delay;
			for(int i = 0; i< firePoint.Length; i++)
			{
				Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation);
            }
        }
	}
}
