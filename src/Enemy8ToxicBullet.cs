/*
 * A straight-flying enemy bullet that moves and expires the same way as the frozen variant. On
 * about a 20% roll it sets toxicIsActive on an Army target it hits. Player hits are not among the
 * handled tags. Every handled hit spawns the bulletDestroy effect and then removes the bullet.
 */
using UnityEngine;

public class Enemy8ToxicBullet : MonoBehaviour
{
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;
    public GameObject bulletDestroy;
    public string fireFrom;

    private void Start()
    {
        
    }

    private void FixedUpdate()
    {
        //bullet movement
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        
        //bullet LifeTime
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        Physics2D.IgnoreLayerCollision(8, 11);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        
        if (other.gameObject.tag == "Army")
        {
            // About a one-in-five chance. Both branches apply the same damage.
            if (Random.value <= 0.2)
            {
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
                other.gameObject.GetComponent<ArmyHealth>().toxicIsActive = true;
                PlayBulletDestroy();
                Destroy(this.gameObject);
            }
            else
            {
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
                PlayBulletDestroy();
                Destroy(this.gameObject);

            }
            
        }

        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "House" || other.gameObject.tag == "Base")
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }

        if (other.gameObject.tag == "Walls")
        {
            PlayBulletDestroy();
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// The impact effect copies the bullet's pose at the moment it is destroyed.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy,transform.position,transform.rotation); 
    }
}
