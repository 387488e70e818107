using System;
using UnityEngine;

/// <summary>
/// Enemy bullet that damages Army and Player targets and can slow an Army unit's fire rate.
/// </summary>
public class Enemy10DelayFireRateBullet : MonoBehaviour
{
    //Bullet speed variable
    public float speed;
    //Bullet life variable
    public float bulletLifeTime;
    //Variable that takes the value of the damage to be given
    public float damageToGive;
    //The gameobject variable that takes the visual effect when the bullet object is destroyed.
    public GameObject bulletDestroy;

    //Variable to take the starting location of the enemy reaching the base.
    public string fireFrom;


    // Use this for initialization
    void Start()
    {

    }

    // Physics is usually in the FixedUpdate section
    void FixedUpdate()
    {
        // bullet movement
        transform.Translate(Vector2.right * speed * Time.deltaTime);
        //Decreases the bullets' cycle of life over time.
        bulletLifeTime -= Time.deltaTime;
        //When the bullet life value reaches zero or less
        if (bulletLifeTime <= 0)
        {
            //Removes the bullet object
            Destroy(gameObject);
        }

    }


    /// <summary>
    /// This sets a global physics rule each frame; it affects every object on those two layers, not
    /// only this bullet.
    /// </summary>
    void Update()
    {
        //enemy bullets from enemys won't collide with the enemy
        Physics2D.IgnoreLayerCollision(8, 11);
    }

    //Trigger event taking information from the last object the bullet hits
    void OnCollisionEnter2D(Collision2D other)
    {
        //When the bullet collides with the Army object
        if (other.gameObject.tag == "Army")
        {
            //The created random variable has a 15% chance of damaging the Army and halting the Army's ability to shoot for a few seconds.
            if (UnityEngine.Random.value <= 0.15)
            {
                //Gives the Army the damageToGive value.
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
                //the calculation is there for the army to delay the firing rate
                float tempDelayTime = other.gameObject.GetComponent<ArmyFire>().fire_delay + (other.gameObject.GetComponent<ArmyFire>().fire_delay * 0.5f);
                // Multiplies the Army's fire delay by 1.5 on a 15% hit. For example, 1.0 s becomes
                // 1.5 s. Repeated hits compound.
                other.gameObject.GetComponent<ArmyFire>().ChangeFireDelay(tempDelayTime);
                //Calls the method that destroys the bullet object after it has destroyed itself.
                PlayBulletDestroy();
                // Damage is the same in both branches; only the delay change differs.
                Destroy(gameObject);
            }
            else
            {
                //Gives the Army the damageToGive value.
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
                //Calls the method that destroys the bullet object after it has destroyed itself.
                PlayBulletDestroy();
                Destroy(gameObject);
            }
        }
        //When the bullet hits the player
        else if (other.gameObject.tag == "Player")
        {
            //Gives the player the damageToGive value.
            other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
            //Calls the method that destroys the bullet object after it has destroyed itself.
            PlayBulletDestroy();
            // Tile, House, Base and Walls tags end the bullet too. These checks are separate ifs,
            // but no tag can match more than one.
            Destroy(gameObject);
        }
        //Bullet hits Tile or House or Base tag object
        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "House" || other.gameObject.tag == "Base")
        {
            //Calls the method that destroys the bullet object after it has destroyed itself.
            PlayBulletDestroy();
            Destroy(gameObject);
        }
        //Bullet hit Walls tag object
        if (other.gameObject.tag == "Walls")
        {
            //Calls the method that destroys the bullet object after it has destroyed itself.
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }


    //Bullet that instantiates the object when destroyed
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, this.transform.position, this.transform.rotation);

    }
}
