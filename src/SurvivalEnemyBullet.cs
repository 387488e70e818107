/*
 * Enemy projectile that moves along its local right axis each physics step and destroys itself
 * when its lifetime runs out. On hitting a Player, Tile or Box object, it spawns the bulletDestroy
 * prefab at its own pose and is destroyed.
 */
using UnityEngine;

public class SurvivalEnemyBullet : MonoBehaviour
{
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;
    public GameObject bulletDestroy;
    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {

        transform.Translate(Vector2.right * speed * Time.deltaTime);
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Collisions with objects of any other tag leave the bullet in flight.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Tile")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Box")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }
    private void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);

    }
}
