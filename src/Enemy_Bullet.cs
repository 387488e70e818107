/*
 * Moves an enemy bullet along its own right axis, removes it after bulletLifeTime seconds, and
 * applies damage on collision. The damage depends on the tag that was hit and on the bullet's
 * name, which Enemy_Fire copies from the shooter. Player hits go through
 * PlayerController.TakeDamage, with a chance of half damage when the active character's wing
 * preference is 9. Army hits use ArmyHealth, with extra rules for three shooter names. Each
 * handled hit spawns bulletDestroy and destroys the bullet.
 */
using UnityEngine;

public class Enemy_Bullet : MonoBehaviour {

    public float speed;
    public float bulletLifeTime;
    public float damageToGive;

    public GameObject bulletDestroy;

    private GameObject player;
    private SpawnController spawnEffect;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");         // player'ın tanımlanması
        spawnEffect = GameObject.Find("SpawnController").GetComponent<SpawnController>(); // spawncontroller'in tanımlanması
    }
    private void FixedUpdate()
    {
        // Translate works in local space, and Time.deltaTime inside FixedUpdate returns the fixed
        // step. With a speed of 10 and a step of 0.02, the bullet moves 0.2 units per step.
        transform.Translate(Vector2.right * speed * Time.deltaTime);                         // düşmanın yapay zekası
        // The lifetime counts down by the same step, so a bulletLifeTime of 2 lasts 100 steps at
        // 0.02.
        bulletLifeTime -= Time.deltaTime;                                                    // kurşunun hayatta kalma süresi
        if(bulletLifeTime <= 0 ) {                                    
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // This setting applies to the whole physics world, not just this bullet, and it stays in
        // force after the bullet is gone.
        Physics2D.IgnoreLayerCollision(8, 11);                                              // 8. ve 11. layer etkileşimiz 

        // Finds the player again if none existed at Start or it was destroyed, because the player
        // branch below requires it.
        if (player == null) {
            player = GameObject.FindGameObjectWithTag("Player");
        }

    }

    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag == "Player") {                                               // oyuncuya değerse
            if (player != null)
            {
                // && binds tighter than ||, so this reads as three pairs of "character active and
                // its key is not 9", and any one pair gives full damage. PlayerPrefs.GetInt
                // returns 0 for a missing key, so unset keys also give full damage. For example,
                // with players[1] active, CH2Wing set to 9 and the others inactive, the else
                // branch runs.
                if (player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Wing") != 9 || player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") != 9 || player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") != 9) { // negatif wing sızın dsize göredeğilse
                    other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);                                                                                                                                                              // vereceği hasar verilir
                    PlayBulletDestroy();                                                                                                                                      // mermi yok olma animasyonu
                    Destroy(gameObject);                                                                                                                                      // mermi siliniri    
                }
                else
                {       
                    // Random.value lies between 0 and 1, so roughly 30% of these hits halve the
                    // damage, for example 20 down to 10. The rest deal full damage.
                    if(Random.value <= 0.3 ) {                                                                                                                                   // küçük bir şans verilir
                        damageToGive *= 0.5f;
                        other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);       
                    }
                    else
                    {
                        other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);       
                    }
                    PlayBulletDestroy();
                    Destroy(gameObject);
                }
            }
        }
        else if (other.gameObject.tag == "Army") {                                                                                                                                 // orduya atıyorsa
            // Names include "(Clone)" because Enemy_Fire gives each bullet the instantiated
            // shooter's name.
            if (gameObject.name == "Enemy5Rage(Clone)")                                                                                                                                // bu enemy5rage in mermisi ise       
            {
                // A 20% chance of 1.5 times the damage, for example 20 becomes 30.
                if (Random.value <= 0.2)
                {
                    other.gameObject.GetComponent<ArmyHealth>().HurtArmy(damageToGive * 1.5f);
                    PlayBulletDestroy();
                    Destroy(gameObject);
                }
                else {
                    other.gameObject.GetComponent<ArmyHealth>().HurtArmy(damageToGive);
                    PlayBulletDestroy();
                    Destroy(gameObject);
                }
            }
            else if (gameObject.name == "Enemy13MaxHPAttack(Clone)")                                                                                                                // bu enemy13 mermisi ise
            {
                // Adds 5% of the target's startHealth: 20 damage against a startHealth of 400
                // gives 40. The result goes through ArmyHealth.HurtEnemy.
                float hurtValue = damageToGive + (other.gameObject.GetComponent<ArmyHealth>().startHealth * 0.05f);
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(hurtValue);                                                                                              // skilllerden gelen efektler sonucu yeni bir değer hesaplanır ve hasar verilir
                PlayBulletDestroy();
                Destroy(gameObject);
            }
            else if (gameObject.name == "Enemy14CurrentHPAttack(Clone)")                                                                                                                  // bu enemy14 mermisi ise
            {
                // The bonus grows with the share of health already lost. It is 0 at full health
                // and 130 when currentHealth is 0.
                float hurtValue = damageToGive + ((1- (other.gameObject.GetComponent<ArmyHealth>().currentHealth/ other.gameObject.GetComponent<ArmyHealth>().startHealth))*1.3f*100);
                other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(hurtValue);                                                                                               // skilllerden gelen efektler sonucu yeni bir değer hesaplanır ve hasar verilir
                PlayBulletDestroy();
                Destroy(gameObject);
            }
            else {                                                                                                                                                                      // diğer bütün enemy mermilerinde
                other.gameObject.GetComponent<ArmyHealth>().HurtArmy(damageToGive);                                                                                                  // bu hasar verilir
                PlayBulletDestroy();
                Destroy(gameObject);
            }
        
            
        }
        // Obstacles only stop the bullet and take no damage.
        if (other.gameObject.tag == "Tile" || other.gameObject.tag == "House" || other.gameObject.tag == "Base") {                                                                 // engellere değerse
            PlayBulletDestroy();                                                                                                                                                    //daha önceki gibi işlemler
            Destroy(gameObject);
        }

        if(other.gameObject.tag == "Walls") {                                                                                                                                       // duvara değerse.
            PlayBulletDestroy();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Spawns the bulletDestroy effect at the bullet's current position and rotation.
    /// </summary>
    public void PlayBulletDestroy()
    {
        Instantiate(bulletDestroy, transform.position, transform.rotation);
    }
}
