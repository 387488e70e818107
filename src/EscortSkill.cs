/*
 * Fires an aiming bullet from this object whenever any Enemy or EnemyHero exists, at most once
 * every fire_delay seconds after an initial one-second wait. It multiplies each bullet's damage by
 * body12PercentageIncrease. While active, it also starts a coroutine that deactivates the object
 * after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EscortSkill : MonoBehaviour
{

    public GameObject bullet_prefab;
    public Vector3 bullet_offset = new Vector3(1, 0, 0);
    public float fire_delay = 0.5f;
    /// <summary>
    /// Starts at 1, so the first shot comes one second after the object begins updating.
    /// </summary>
    private float cool_down_timer = 1f;
    private bool escortSkillIsActive;

    [Header("Body12 Skill Property")]
    private float tempDamage;
    public float body12PercentageIncrease;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        cool_down_timer -= Time.deltaTime;

        var enemyTarget = GameObject.FindGameObjectWithTag("Enemy");
        var enemyHeroTarget = GameObject.FindGameObjectWithTag("EnemyHero");

        if (enemyTarget != null || enemyHeroTarget != null)
        {
            if (cool_down_timer <= 0)
            {
                cool_down_timer = fire_delay;

                // The offset turns with the object, so bullets spawn in front of it whichever way
                // it faces.
                Vector3 offset = transform.rotation * bullet_offset;
                var bulletObj = Instantiate(bullet_prefab, transform.position + offset, transform.rotation);
                // Acts as a multiplier on the prefab's damage: a factor of 1.2 turns 10 into 12,
                // and a factor of 0 gives no damage.
                tempDamage = bulletObj.GetComponent<AimingBulletControl>().damageToGive * body12PercentageIncrease;
                bulletObj.GetComponent<AimingBulletControl>().damageToGive = tempDamage;
            }
        }
        
        if(gameObject.activeSelf == true)
        {
            if(escortSkillIsActive == false)
            {
                escortSkillIsActive = true;
                StartCoroutine(SetInactive());
            }
        }
    }

    IEnumerator SetInactive()
    {
        escortSkillIsActive = false;
        yield return new WaitForSeconds(5);
        gameObject.SetActive(false);
    }
}
