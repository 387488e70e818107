/*
 * Moves a bullet along its local right axis each physics step and damages any Enemy or EnemyHero
 * object it hits. It spawns the bulletDestroy effect and destroys itself on such a hit, on contact
 * with Tile, Walls or EnemyHouse, or when its lifetime runs out.
 */
using UnityEngine;

public class LittleEscortBullet : MonoBehaviour
{
    //Initialization
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;
    public GameObject bulletDestroy;
    // Start is called before the first frame update
    void Start()
    {

    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed and bulletLifeTime
        // are measured in seconds.
        transform.Translate(Vector2.right * speed * Time.deltaTime);     
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(gameObject);
            // Destroy takes effect only at the end of the frame. Disabling the component stops
            // further fixed steps in that same frame from spawning the effect again.
            enabled = false;
        }

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        else if (other.gameObject.tag == "EnemyHero")
        {
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "Walls" || other.gameObject.tag == "EnemyHouse")
        {
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
