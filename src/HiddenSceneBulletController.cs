/*
 * Moves a bullet along its local right axis until its lifetime ends or it hits an "Enemy"-tagged
 * object, which then takes a fixed hit through HiddenSceneEnemy.
 */
using UnityEngine;

public class HiddenSceneBulletController : MonoBehaviour
{
    public float speed;
    public float bulletLifeTime;
    public float damageToGive;

    public GameObject bulletDestroy;

    // Update is called once per frame
    void Update()
    {
        // The lifetime is checked before the move, and because Destroy is deferred, the final move
        // still happens this frame.
        bulletLifeTime -= Time.deltaTime;
        if (bulletLifeTime <= 0)
        {
            PlayBulletDestroy();
            Destroy(gameObject);

        }
        transform.Translate(Vector2.right * speed * Time.deltaTime);

    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
           
                // Deals a fixed 1000 damage rather than damageToGive.
                other.gameObject.GetComponent<HiddenSceneEnemy>().HurtEnemy(1000);
            
            PlayBulletDestroy();
            Destroy(gameObject);
        }
   
    }

    /// <summary>
    /// Spawns the bulletDestroy prefab where the bullet is.
    /// </summary>
    void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
