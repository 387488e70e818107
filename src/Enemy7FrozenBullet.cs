/*
 * A straight-flying enemy bullet that damages what it hits and may freeze the target. FixedUpdate
 * moves it along its local right axis and counts down its lifetime. OnCollisionEnter2D checks the
 * tag of whatever it touches. Army and Player targets take damage, and on about a 20% roll they
 * are also flagged as frozen. Every tag it handles ends by spawning the bulletDestroy effect and
 * removing the bullet.
 */
using UnityEngine;

public class Enemy7FrozenBullet : MonoBehaviour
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
        // This is a global physics setting, not a per-bullet one, and it is reapplied every frame.
        Physics2D.IgnoreLayerCollision(8, 11);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        
        if (other.gameObject.tag == "Army")
        {
            // Random.value is in [0,1], so this passes about one time in five.
            if (Random.value <= 0.2)
            {
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
                other.gameObject.GetComponent<ArmyHealth>().frozenIsActive = true;
                // Defrost runs right after the flag is set. Only Army hits call it, not Player
                // hits.
                other.gameObject.GetComponent<ArmyHealth>().Defrost();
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

        if (other.gameObject.tag == "Player")
        {
            if (Random.value <= 0.2)
            { 
                other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
                other.gameObject.GetComponent<PlayerController>().frozenIsActive = true;
                PlayBulletDestroy();
                Destroy(this.gameObject);
            }
            else
            {
                other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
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

    void PlayBulletDestroy()
    {
        // Spawned at the bullet's current position and rotation, before the bullet itself is
        // destroyed.
        Instantiate(bulletDestroy,transform.position,transform.rotation); 
    }
}
