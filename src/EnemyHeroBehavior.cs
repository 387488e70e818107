using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The enemy hero's own behaviour, beside EnemyHeroHealth on objects tagged "EnemyHero": it chases
/// the nearest target its EnemyHeroRadar sees (or the House when it sees none), fires its bullet and
/// casts its skill in range, breaks off toward its enemyHouse when hit inside a hit-and-run zone,
/// goes home to heal when hurt inside a safety zone, and carries the freeze and slow put on it.
/// </summary>
public class EnemyHeroBehavior : MonoBehaviour
{
    //Variable that takes the movement speed of the hero
    public float speed;

    //Variable that takes the rotation speed of the hero
    public float rotationSpeed;

    //Distance at which the hero stops and attacks its target
    public float heroToObjectDistance;

    //The hero's bullet, an EnemyHeroBullet prefab ("[EN]AimShoot" or "[EN]SlowDown")
    public GameObject bulletPrefab;
    public float fireDelay;
    public Vector3 bulletOffset = new Vector3(1f, 0, 0);

    /// <summary>
    /// The hero's skill, cast in range once per skillDelay: an ENHeroLaser child that is switched on
    /// (it switches itself off), or an ENHeroExplodeSkill, ENHeroFrozenSkill or ENHeroToxicSkill
    /// prefab placed where the hero stands. None when unset.
    /// </summary>
    public GameObject skill;
    public float skillDelay;

    //Set by AIHitAndRunTrigger1-3 while the hero is inside them
    public bool hitAndRunTrigger1IsActive;
    public bool hitAndRunTrigger2IsActive;
    public bool hitAndRunTrigger3IsActive;

    //Set by AISafetyTrigger1-3 while the hero is inside them
    public bool safetyTrigger1IsActive;
    public bool safetyTrigger2IsActive;
    public bool safetyTrigger3IsActive;

    /// <summary>
    /// The hero is on its way home from safety zone 1, 2 or 3 until it is healed; entering a safety
    /// zone clears them.
    /// </summary>
    public bool onSafetyColumn1;
    public bool onSafetyColumn2;
    public bool onSafetyColumn3;

    /// <summary>
    /// Set while the hero waits by its enemyHouse to heal; EnemyHeroHealth clears it once the hero is
    /// away from the house.
    /// </summary>
    public bool healthIsRecovering;

    /// <summary>
    /// Hits taken, counted by EnemyHeroHealth.HurtEnemy; forgotten outside the hit-and-run zones.
    /// </summary>
    public int heroIsAttackedNum;

    //Variable to activate the frozen item
    public bool frozenIsActive;

    /// <summary>
    /// Targets the hero currently sees, filled by EnemyHeroRadar. Index 0 is the one chased.
    /// </summary>
    public List<GameObject> baseObject = new List<GameObject>();

    //Allies (enemies) the hero currently sees, filled by EnemyHeroRadar
    public List<GameObject> allyObject = new List<GameObject>();

    public Vector3 vectorToTarget;

    EnemyHeroHealth heroHealth;
    float tempSpeed;
    bool slowDownIsActive;
    bool slowed;
    bool freezed;
    float fireCoolDown;
    float skillCoolDown;

    void Awake()
    {
        heroHealth = GetComponent<EnemyHeroHealth>();
        // The base speed that slow and freeze restore.
        tempSpeed = speed;
    }

    /// <summary>
    /// Heroes are reactivated instead of re-instantiated, so OnEnable clears what a previous life left.
    /// </summary>
    void OnEnable()
    {
        speed = tempSpeed;
        slowDownIsActive = false;
        slowed = false;
        frozenIsActive = false;
        freezed = false;
        heroIsAttackedNum = 0;
        onSafetyColumn1 = false;
        onSafetyColumn2 = false;
        onSafetyColumn3 = false;
    }

    //All movement codes are in the FixedUpdate section.
    void FixedUpdate()
    {
        fireCoolDown -= Time.deltaTime;
        skillCoolDown -= Time.deltaTime;

        // A frozen hero skips all targeting, movement and attacks.
        if (!frozenIsActive && PlayerPrefs.GetInt("GameOver") == 0)
        {
            baseObject.RemoveAll(item => item == null || !item.activeSelf);
            allyObject.RemoveAll(item => item == null);
            GameObject enemyHouse = heroHealth.enemyHouse;

            // Hurt inside a safety zone: take that zone's way home.
            if (heroHealth.currentHealth < heroHealth.health)
            {
                onSafetyColumn1 |= safetyTrigger1IsActive;
                onSafetyColumn2 |= safetyTrigger2IsActive;
                onSafetyColumn3 |= safetyTrigger3IsActive;
            }
            // Hits count only while the hero is inside a hit-and-run zone.
            if (!hitAndRunTrigger1IsActive && !hitAndRunTrigger2IsActive && !hitAndRunTrigger3IsActive)
            {
                heroIsAttackedNum = 0;
            }

            if (onSafetyColumn1 || onSafetyColumn2 || onSafetyColumn3)
            {
                if (heroHealth.currentHealth >= heroHealth.health)
                {
                    //Healed: back to the fight
                    onSafetyColumn1 = false;
                    onSafetyColumn2 = false;
                    onSafetyColumn3 = false;
                }
                else if (Vector2.Distance(transform.position, enemyHouse.transform.position) <= 7.0f)
                {
                    // Within EnemyHeroHealth's healing range: wait there.
                    healthIsRecovering = true;
                }
                else
                {
                    MoveTowards(enemyHouse);
                }
            }
            else if (heroIsAttackedNum > 0)
            {
                // Hit inside a hit-and-run zone: run home until out of the zone.
                MoveTowards(enemyHouse);
            }
            else if (baseObject.Any())
            {
                // The player in sight stays first, as EnemyHeroRadar puts it; the others go from the closest to the farthest.
                baseObject = baseObject.OrderBy(x => x.tag != "Player").ThenBy(x => Vector3.Distance(transform.position, x.transform.position)).ToList();

                if (Vector3.Distance(transform.position, baseObject[0].transform.position) > heroToObjectDistance)
                {
                    MoveTowards(baseObject[0]);
                }
                else
                {
                    // In range: stop pushing, turn, fire and cast.
                    TurnTowards(baseObject[0]);
                    Attack();
                }
            }
            else
            {
                //move towards the house
                MoveTowards(GameObject.FindGameObjectWithTag("House"));
            }
        }

        //If the hero is not currently slowed and a slowing hit landed
        if (slowDownIsActive && slowed == false && !frozenIsActive)
        {
            //The hero's speed is reduced by half
            speed *= 0.5f;
            slowed = true;
        }
        else if (!slowDownIsActive && slowed && !frozenIsActive)
        {
            speed = tempSpeed;
            slowed = false;
        }

        //If the hero is not in the frozen state and the Frozen item is used
        if (frozenIsActive && freezed == false)
        {
            speed = 0;
            freezed = true;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Rigidbody2D>().freezeRotation = true;
            // Clears frozenIsActive after 3 seconds.
            StartCoroutine(DefrostProcedure());
        }
        else if (frozenIsActive == false && freezed == true)
        {
            speed = slowed ? tempSpeed * 0.5f : tempSpeed;
            freezed = false;
            GetComponent<Rigidbody2D>().freezeRotation = false;
        }
    }

    void TurnTowards(GameObject target)
    {
        vectorToTarget = target.transform.position - transform.position;
        //Calculates the arc tangent of the two variables given.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * rotationSpeed);
    }

    void MoveTowards(GameObject target)
    {
        TurnTowards(target);
        //adds force to the hero's rigidbody with a movement vector.
        GetComponent<Rigidbody2D>().AddForce(vectorToTarget.normalized * speed);
    }

    void Attack()
    {
        if (fireCoolDown <= 0)
        {
            fireCoolDown = fireDelay;
            // EnemyHeroBullet travels along its local up axis, so it is turned 90 degrees from the target direction.
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - 90f;
            Instantiate(bulletPrefab, transform.position + transform.rotation * bulletOffset, Quaternion.AngleAxis(angle, Vector3.forward));
        }
        if (skill != null && skillCoolDown <= 0)
        {
            skillCoolDown = skillDelay;
            if (skill.GetComponent<ENHeroLaser>() != null)
            {
                skill.SetActive(true);
            }
            else
            {
                Instantiate(skill, transform.position, transform.rotation);
            }
        }
    }

    /// <summary>
    /// Duplicates are allowed; the same object added twice needs two eliminations.
    /// </summary>
    public void ObjectDetected(GameObject target)
    {
        baseObject.Add(target);
    }

    public void ObjectEliminated(GameObject target)
    {
        baseObject.Remove(target);
    }

    public void AllyDetected(GameObject ally)
    {
        allyObject.Add(ally);
    }

    public void AllyEliminated(GameObject ally)
    {
        allyObject.Remove(ally);
    }

    //Method to slow down the hero's travel speed
    public void SlowEnemySpeed()
    {
        // Ignored while a slow is already running, so repeated hits don't extend or stack it.
        if (!slowDownIsActive)
        {
            slowDownIsActive = true;
            StartCoroutine(SlowDownFinish());
        }
    }

    IEnumerator DefrostProcedure()
    {
        yield return new WaitForSeconds(3);
        frozenIsActive = false;
    }

    IEnumerator SlowDownFinish()
    {
        yield return new WaitForSeconds(6);
        slowDownIsActive = false;
    }
}
