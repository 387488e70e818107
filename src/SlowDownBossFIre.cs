using UnityEngine;

    
/// <summary>
/// Spawns one bullet_prefab at every fire point each fire_delay seconds. The timer starts at zero
/// and is already negative after the first frame's subtraction, so firing starts immediately.
/// </summary>
public class SlowDownBossFIre : MonoBehaviour
{
    public GameObject[] firePoint;
    public GameObject bullet_prefab;

    public float fire_delay ;
    private float cool_down_timer;

    
    void Update()
    {
        cool_down_timer -= Time.deltaTime;

        if (cool_down_timer < 0)
        {
            cool_down_timer = fire_delay;

            for (int i = 0; i < firePoint.Length; i++)
            {
                Instantiate(bullet_prefab, firePoint[i].transform.position, firePoint[i].transform.rotation);
            }
        }
    }

}
