/*
 * Freezes the enemies it touches. It enables its CircleCollider2D on the first Update, then
 * damages each Enemy or EnemyHero that is not already frozen, records it in a list and sets its
 * frozenIsActive flag. Every trigger entry starts a three-second timer. When the timer ends, it
 * clears the flags of the entries listed when it started and drops destroyed entries, and it
 * destroys the skill once both lists are empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrozenSkill : MonoBehaviour {

    public float damageToGive;
    public List<GameObject> enemy;
    public List<GameObject> boss;
    private bool activated;

	// Update is called once per frame
	void Update () {
        // Runs only once, because activated stays true until the timer branch resets it just
        // before destroying the object.
        if(!activated)
        {
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            activated = true;
        }
        
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // The frozenIsActive check stops an enemy that is already frozen from being damaged or
        // listed a second time.
        if(other.gameObject.tag == "Enemy" && !other.gameObject.GetComponent<EnemyHealth>().frozenIsActive)
        {
            enemy.Add(other.gameObject);
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
            other.gameObject.GetComponent<EnemyHealth>().frozenIsActive = true;
        }
        if (other.gameObject.tag == "EnemyHero" && !other.gameObject.GetComponent<EnemyHeroBehavior>().frozenIsActive)
        {
            boss.Add(other.gameObject);
            other.gameObject.GetComponent<EnemyHeroHealth>().HurtEnemy(damageToGive);
            other.gameObject.GetComponent<EnemyHeroBehavior>().frozenIsActive = true;
        }
        StartCoroutine(Frozen());
    }

    void Active()
    {
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
    }

    IEnumerator Frozen()
    {
        // targets stored before this run started
        List<GameObject> enemyToRelease = new List<GameObject>(enemy);
        List<GameObject> bossToRelease = new List<GameObject>(boss);
        yield return new WaitForSeconds(3);
        
        // Removing at i and stepping i back stops the next element from being skipped. For
        // example, with [null, A], A shifts to index 0 and is still visited.
        for(int i = 0; i < enemy.Count; i++)
        {
            if (enemy[i] == null)
            {
                enemy.RemoveAt(i);
                i--;
                continue;
            }
            if (!enemyToRelease.Contains(enemy[i]))
                continue;
            enemy[i].GetComponent<EnemyHealth>().frozenIsActive = false;
            enemy.RemoveAt(i--);
        }
        for (int i = 0; i < boss.Count; i++)
        {
            if (boss[i] == null)
            {
                boss.RemoveAt(i);
                i--;
                continue;
            }
            if (!bossToRelease.Contains(boss[i]))
                continue;
            boss[i].GetComponent<EnemyHeroBehavior>().frozenIsActive = false;
            boss.RemoveAt(i--);
        }
        if (enemy.Count == 0 && boss.Count == 0)
        {
            activated = false;
            Destroy(gameObject);
        }
    }
}
