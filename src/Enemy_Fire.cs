/*
 * Fires bullet_prefab every fire_delay seconds from a spot offset by the enemy's rotation, unless
 * EnemyHealth.frozenIsActive is set. Each bullet takes the enemy's layer and name so Enemy_Bullet
 * can apply name-based damage. attackIncrease raises the new bullet's damageToGive by 25% for the
 * four bullet scripts checked. fireRateIncrease cuts fire_delay by 20% while it stays set, and
 * ChangeFireDelay swaps in another delay for three seconds. Both return to tempFireDelay, which
 * Start saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Fire : MonoBehaviour {

    public GameObject bullet_prefab;
    public float fire_delay;
    private float tempFireDelay;
    private bool fireIsDelayed;
    public Vector3 bullet_offset = new Vector3(1f, 0, 0);
   
    /// <summary>
    /// Starting at 1 makes the first shot come one second in, whatever fire_delay is.
    /// </summary>
    private float cool_down_timer = 1;
    public bool attackIncrease;
    public bool army11EffectActivated;
    public bool fireRateIncrease;

    private bool rateEffectIsActivated;

    void Start()
    {
        tempFireDelay = fire_delay;
    }
    // Update is called once per frame
    void Update () {
        //placing bullet_offset in local space
        cool_down_timer -= Time.deltaTime;
        if (cool_down_timer <= 0)
        {
            // The timer resets even while frozen, so a frozen enemy loses that shot instead of
            // firing as soon as it thaws.
            cool_down_timer = fire_delay;
            // Rotating the offset by the enemy's rotation: the default (1,0,0) with a 90-degree z
            // rotation becomes (0,1,0), one unit above the enemy.
            Vector3 direction = transform.rotation * bullet_offset;

            //Spawn the bullet
            if (!gameObject.GetComponent<EnemyHealth>().frozenIsActive)
            {
                GameObject bullet = Instantiate(bullet_prefab, transform.position + direction, transform.rotation);
                bullet.layer = gameObject.layer;                                                                // enemylerin layeri
                bullet.name = gameObject.name;                                                                  // mermiye enemylerin ismi verildi ki vereceği hasarı enemy skillerinden kontrol edebilelim 
                if (attackIncrease)                                                                             // saldırı artışı 20enemy için sadece 8 enemyde etkilesin diye bu ifleri yaptık 
                {
                    // Only the first bullet script found is boosted, for example 20 damage becomes
                    // 25.
                    if (bullet.GetComponent<Enemy_Bullet>() != null)     
                    {
                        float hurtValue = bullet.GetComponent<Enemy_Bullet>().damageToGive * 1.25f;
                        bullet.GetComponent<Enemy_Bullet>().damageToGive = hurtValue;
                    }
                    else if (bullet.GetComponent<Enemy7FrozenBullet>() != null)
                    {
                        float hurtValue = bullet.GetComponent<Enemy7FrozenBullet>().damageToGive * 1.25f;
                        bullet.GetComponent<Enemy7FrozenBullet>().damageToGive = hurtValue;
                    }
                    else if (bullet.GetComponent<Enemy8ToxicBullet>() != null)
                    {
                        float hurtValue = bullet.GetComponent<Enemy8ToxicBullet>().damageToGive * 1.25f;
                        bullet.GetComponent<Enemy8ToxicBullet>().damageToGive = hurtValue;
                    }
                    else if (bullet.GetComponent<Enemy10DelayFireRateBullet>() != null)
                    {
                        float hurtValue = bullet.GetComponent<Enemy10DelayFireRateBullet>().damageToGive * 1.25f;
                        bullet.GetComponent<Enemy10DelayFireRateBullet>().damageToGive = hurtValue;
                    }
                }
            }
        }

        // rateEffectIsActivated makes the 0.8 factor apply once per activation, for example 2
        // seconds becomes 1.6, instead of compounding every frame.
        if (fireRateIncrease && !rateEffectIsActivated)           // enemy15 in hızlandırma 
        {
            fire_delay *= 0.8f;
            rateEffectIsActivated = true;
        }
        else if(!fireRateIncrease && rateEffectIsActivated)
        {
            fire_delay = tempFireDelay;
            rateEffectIsActivated = false;
        }
         
    }

    public void ChangeFireDelay(float newFireDelay)                            // enemy7, enemy8 ve enemy10 mermileri yavaşlatınca kullanılan fonksiyon
    {
        // Further calls are ignored until the restore runs, so a second slowing hit within three
        // seconds neither extends the delay nor changes it.
        if (!fireIsDelayed)
        {
            fire_delay = newFireDelay;
            fireIsDelayed = true;
            StartCoroutine(restoreFireDelay());
        }
    }

    IEnumerator restoreFireDelay()
    {
        // Clearing rateEffectIsActivated means that if fireRateIncrease is still set, the next
        // Update applies the 0.8 factor again to the restored delay.
        yield return new WaitForSeconds(3f);
        fire_delay = tempFireDelay;
        rateEffectIsActivated = false;
        fireIsDelayed = false;
    }
}
