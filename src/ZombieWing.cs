/*
 * Fires a bullet prefab at a fixed interval while any object tagged Enemy or EnemyHero exists, and
 * destroys itself after five seconds. The first shot waits one second and later ones wait
 * fire_delay. Bullets start at bullet_offset rotated by this object and copy its layer, and the
 * "ZombieWing" flag marks it alive.
 */
using UnityEngine;

public class ZombieWing : MonoBehaviour
{
    public GameObject bullet_prefab;
    public Vector3 bullet_offset = new Vector3(1f, 0f, 0f);
    public float fire_delay = 0.5f;
    float cool_down_timer = 1.0f;
    GameObject enemy;
    GameObject enemyHero;

    void Start()
    {
        PlayerPrefs.SetInt("ZombieWing", 1);
        Destroy(gameObject, 5f);
    }

    void Update()
    {
        // The timer keeps counting down with no target present, so the first shot after a target
        // appears can fire at once.
        cool_down_timer -= Time.deltaTime;
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        enemyHero = GameObject.FindGameObjectWithTag("EnemyHero");

        if (enemy != null || enemyHero != null)
        {
            if (cool_down_timer <= 0)
            {
                cool_down_timer = fire_delay;

                Vector3 offset = transform.rotation * bullet_offset;
                GameObject bullet = Instantiate(bullet_prefab, transform.position + offset, transform.rotation);
                bullet.layer = gameObject.layer;
            }
        }
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt("ZombieWing", 0);
    }
}
