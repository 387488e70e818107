/*
 * Stationary escort turret that fires bulletPrefab on a cooldown whenever an enemy or enemy hero
 * exists. Start sets a five-second first delay and halves fireDelay once for body 8. Update counts
 * down the timer, refreshes its target and player lookups, and picks a firing pattern from the
 * active character's saved Escort number: a spread from every tribullet point for 8, a timed
 * three-shot burst for 7, or a single shot otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EscortFixed : MonoBehaviour
{
    public Transform bulletPoint;
    public GameObject bulletPrefab;
    public float fireDelay;
    private float coolDownTimer;
    private GameObject enemy;
    private GameObject boss;
    private GameObject player;

    public Transform[] tribulletPoints;
    public Transform[] machineBulletPoints;
    private bool machineIsShooted;

    private void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        // The first shot cannot come before five seconds, whatever fireDelay is.
        coolDownTimer = 5f;

        if (player != null)
        {
            // Checked only here, so a player found later in Update never gets the halving.
            // Example: a fireDelay of 2 becomes 1.
            if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 8 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 8 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 8)
            {
                //小宝宝发射子弹速度加快2倍
                fireDelay *= 0.5f;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The timer keeps falling below zero while nothing can be shot, so the turret fires on the
        // first frame a target and player are present.
        coolDownTimer -= Time.deltaTime;
        //Search will be refreshed evrey frame.
        enemy = GameObject.FindGameObjectWithTag("Enemy");
        boss = GameObject.FindGameObjectWithTag("EnemyHero");

        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }

        // Every branch resets the timer to fireDelay, so the cadence is the same whichever pattern
        // is fired.
        if (coolDownTimer <= 0)
        {
            if (enemy != null || boss != null)
            {
                if (player != null)
                {
                    if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 8 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 8 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 8)
                    {
                        coolDownTimer = fireDelay;
                        // One bullet per point, each using that point's rotation, so the spread
                        // comes from how the points are oriented.
                        for (int i = 0; i < tribulletPoints.Length; i++)
                        {
                            GameObject current = Instantiate(bulletPrefab, tribulletPoints[i].position, tribulletPoints[i].rotation);
                        }
                    }
                    else if (player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Escort") == 7 || player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Escort") == 7 || player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Escort") == 7)
                    {
                        coolDownTimer = fireDelay;
                        // The burst runs on its own, so the timer restarts immediately; a
                        // fireDelay shorter than 0.3 s lets bursts overlap.
                        StartCoroutine(Escort7MachineBullet());
                    }
                    else
                    {
                        coolDownTimer = fireDelay;
                        GameObject current = Instantiate(bulletPrefab, bulletPoint.position, bulletPoint.rotation);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Fires three shots from machineBulletPoints 0, 1 and 2, with 0.1 s before each, so the array
    /// needs at least three entries.
    /// </summary>
    private IEnumerator Escort7MachineBullet()
    {
        machineIsShooted = true;
        yield return new WaitForSeconds(0.1f);
        Instantiate(bulletPrefab, machineBulletPoints[0].transform.position, machineBulletPoints[0].transform.rotation);
        yield return new WaitForSeconds(0.1f);
        Instantiate(bulletPrefab, machineBulletPoints[1].transform.position, machineBulletPoints[1].transform.rotation);
        yield return new WaitForSeconds(0.1f);
        Instantiate(bulletPrefab, machineBulletPoints[2].transform.position, machineBulletPoints[2].transform.rotation);

    }


}
