/*
 * Draws a 20-unit beam along the object's right direction on every LateUpdate and damages each
 * Enemy or EnemyHero collider on that line, spawning a hit particle at each. Damage is fixed at
 * Start, optionally multiplied for body 12, and kept in tempDamage so that it can be zeroed while
 * the GameIsPaused pref is 1. OnEnable resets the child sprite colours and turns off the
 * laserAnime animator. A coroutine later turns that animator on and deactivates the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserSkill : MonoBehaviour
{
    private LineRenderer line;
    private Ray2D ray;

    public GameObject laserAnime;

    public float damageToGive;
    private float tempDamage;

    public GameObject laserHitParticle;

    private bool laserIsActive;

    [Header("Body12 SKill Property")]
    public float body12PercentageIncrease;

    void Start()
    {
        line = this.GetComponent<LineRenderer>();
        laserIsActive = false;
        // tempDamage holds the full damage so LateUpdate can restore it after a pause has set
        // damageToGive to zero.
        tempDamage = damageToGive;

        GameObject player = GameObject.FindWithTag("Player");
        // The body choice is stored per character: the player object's name picks which pref key
        // is checked, e.g. CH2Player reads CH2Body.
        if ((player.name == "CH2Player" && PlayerPrefs.GetInt("CH2Body") == 12) || (player.name == "CH3Player" && PlayerPrefs.GetInt("CH3Body") == 12) || (player.name == "Player" && PlayerPrefs.GetInt("Body") == 12))
        {
            // This is a multiplier, not an added percentage: a damage of 10 with
            // body12PercentageIncrease 1.5 gives 15.
            tempDamage = damageToGive * body12PercentageIncrease;
            damageToGive = tempDamage;
        }
        
    }
    void LateUpdate()
    {
        line.enabled = true;
        ray = new Ray2D(transform.position, transform.right);

        if (PlayerPrefs.GetInt("GameIsPaused") == 1)
        {
            damageToGive = 0;
        }
        else
        {
            damageToGive = tempDamage;
        }

        // LinecastAll returns every collider on the segment, not only the first, so the beam
        // passes through all targets and hurts each one on every frame it overlaps them.
        RaycastHit2D[] hit = Physics2D.LinecastAll(transform.position, transform.position + transform.right * 20);
        line.SetPosition(0, transform.position); // starting point
        // GetPoint(20) ends the drawn line at the same point the linecast reaches.
        line.SetPosition(1, (Vector3)ray.GetPoint(20)); //direction

        for (int i = 0; i < hit.Length; i++)
        {
            if (hit[i].collider.CompareTag("Enemy"))
            {
                hit[i].collider.GetComponent<EnemyHealth>().HurtEnemy(damageToGive); // set the hurt point here
                Instantiate(laserHitParticle, hit[i].collider.transform.position, hit[i].collider.transform.rotation);
            }
            else if (hit[i].collider.CompareTag("EnemyHero"))
            {
                hit[i].collider.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive); // set the hurt point here
                Instantiate(laserHitParticle, hit[i].collider.transform.position, hit[i].collider.transform.rotation);
            }

        }

        // Automatically inactive after some time
        if (this.gameObject.activeSelf == true && laserIsActive == false)
        {
            laserIsActive = true;
            StartCoroutine(SetInactive());
        }

    }

    

    void OnEnable()
    {
        foreach(SpriteRenderer sprite in GetComponentsInChildren<SpriteRenderer>())
        {
            sprite.color = new Color(255, 255, 255, 1f);
        }

        laserAnime.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Five seconds in, the laserAnime animator is switched on, and one second later the beam is
    /// deactivated; OnEnable turns the animator off again for the next use.
    /// </summary>
    IEnumerator SetInactive()
    {
        laserIsActive = false;
        yield return new WaitForSeconds(5);
        laserAnime.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);
        this.gameObject.SetActive(false);
    }
}
