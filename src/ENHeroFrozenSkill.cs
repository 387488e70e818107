/*
 * Freezes and damages soldiers and players entering its circle trigger, then thaws them three
 * seconds later. OnTriggerEnter2D records each unfrozen target in army or player, hurts it, flags
 * it frozen and starts Frozen; each Frozen run clears the flags of targets stored when it started
 * and destroys the object once both lists are empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ENHeroFrozenSkill : MonoBehaviour {

    public float damageToGive;
    public List<GameObject> army;
    public List<GameObject> player;
    bool activated;

    void Update()
    {
        // activated limits this to one frame, so Active can switch the collider off for good.
        if (!activated)
        {
            gameObject.GetComponent<CircleCollider2D>().enabled = true;
            activated = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Army" && other.gameObject.GetComponent<ArmyHealth>() != null && !other.gameObject.GetComponent<ArmyHealth>().frozenIsActive)
        {
            // store army
            army.Add(other.gameObject);
            other.gameObject.GetComponent<ArmyHealth>().HurtEnemy(damageToGive);
            // make army to be frozen
            other.gameObject.GetComponent<ArmyHealth>().frozenIsActive = true;
        }

        if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<PlayerController>() != null && !other.gameObject.GetComponent<PlayerController>().frozenIsActive)
        {
            // store player
            player.Add(other.gameObject);
            other.gameObject.GetComponent<PlayerController>().TakeDamage(damageToGive);
            // make player to be frozen
            other.gameObject.GetComponent<PlayerController>().frozenIsActive = true;
        }

        // Runs for every entering collider, whatever its tag, so Frozen runs may overlap.
        StartCoroutine(Frozen());
    }

    void Active()
    {
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
    }

    IEnumerator Frozen()
    {
        // targets stored before this run started
        List<GameObject> armyToRelease = new List<GameObject>(army);
        List<GameObject> playerToRelease = new List<GameObject>(player);
        // wait 3 seconds
        yield return new WaitForSeconds(3);

        // release army
        for (int i = 0; i < army.Count; ++i)
        {

            // remove space that dead army
            if(army[i] == null)
            {
                army.RemoveAt(i);
                // Stepping back rechecks slot i, which RemoveAt refilled.
                --i;
            }
            // release army
            else if (armyToRelease.Contains(army[i]))
            {
                army[i].GetComponent<ArmyHealth>().frozenIsActive = false;
                // Removed, so the count drops in this run.
                army.RemoveAt(i);
                --i;
            }

        }

        // release player
        for(int i=0; i<player.Count; ++i)
        {
            // remove space that dead player
            if (player[i] == null)
            {
                player.RemoveAt(i);
                --i;
            }
            // release player
            else if (playerToRelease.Contains(player[i]))
            {
                player[i].GetComponent<PlayerController>().frozenIsActive = false;
                player.RemoveAt(i);
                --i;
            }
        }

        // Example: one released soldier leaves army at Count 0, so this run destroys the object.
        if(player.Count == 0 && army.Count == 0)
        {
            activated = false;
            Destroy(gameObject);
        }
    }
}
