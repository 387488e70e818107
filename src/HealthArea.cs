/*
 * Heals the player while they stand in this trigger. On each stay callback, unless a one-second
 * cooldown is running, it starts HealthTime, which shows the heal animation and blocks further
 * healing for a second. It then adds 5 to the current character's entry in
 * PlayerController.currentHealth. Each character number from 0 to 8 has its own cap: 100, 80, 110,
 * 70, 130, 130, 100, 100 and 200. Health within 5 of the cap is set to the cap instead, so healing
 * never passes it. Leaving the trigger hides the animation, and healing runs at no more than 5
 * health per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The heal amount and every character's cap are written directly into OnTriggerStay2D instead of
/// being read from PlayerController.
/// </summary>
public class HealthArea : MonoBehaviour {

    /// <summary>
    /// Set once at Start. Health is read and written through this reference, while the character
    /// number comes from the colliding object's PlayerController.
    /// </summary>
    GameObject player;

    /// <summary>
    /// True while HealthTime's one-second wait runs. It gates OnTriggerStay2D, so healing happens
    /// at most once per second.
    /// </summary>
    private bool health_active;

    /// <summary>
    /// A visual shown during a heal tick. It is hidden at Start and again when the player leaves
    /// the area.
    /// </summary>
    public GameObject hp_animation;
	// Use this for initialization

	void Start () {
        // This is the only assignment, so the field keeps whichever Player-tagged object exists
        // when this area starts.
        player = GameObject.FindGameObjectWithTag("Player");
        // Starting false lets the first stay callback heal at once.
        health_active = false;
        // Kept hidden until the first heal tick turns it on.
        hp_animation.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Unity calls this on every physics step while a collider overlaps the trigger. Without the
    /// health_active gate, it would heal many times per second.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        // Both the tag and the cooldown must pass, so other tagged objects inside the area are
        // ignored.
        if (other.gameObject.tag == "Player" && !health_active)

        {
            // Started before healing. StartCoroutine runs HealthTime up to its first yield
            // immediately, so health_active is already true and the stay callbacks for the next
            // second are blocked.
            StartCoroutine(HealthTime());

            // Character 0, cap 100, with three exclusive cases. At exactly 100, the value is
            // written back unchanged. Above 95, it is set to 100. At 95 or below, 5 is added. For
            // example, 97 becomes 100 and 90 becomes 95. A value above the cap matches no case and
            // is left as it is.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 0 && player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] == 100)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 0 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 100 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 95)
            {
                // Setting the value to the cap instead of adding 5 keeps 98 from becoming 103.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;
                
            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 0 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 95)
            {
                // From 95, the sum lands exactly on 100, which is why 95 belongs in this branch
                // and not in the one that sets the cap.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 1, cap 80, with thresholds 80 and 75. Each character has its own if chain,
            // but only the chain whose number equals currentCharacterNumber can run, so only one
            // heal applies per tick.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 1 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 80)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 80;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 1 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 80 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 75)
            {
                // For example, 78 becomes 80.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 80;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 1 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 75)
            {
                // For example, 60 becomes 65, and 75 becomes exactly 80.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 2 has a cap of 110, and any health above 105 but below 110 is set to 110.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 2 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 110)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 110;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 2 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 110 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 105)
            {
                // For example, 107 becomes 110 instead of 112.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 110;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 2 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 105)
            {
                // For example, 105 becomes 110, and 100 becomes 105.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 3 has the lowest cap, 70. Health above 65 is set to 70.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 3 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 70)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 70;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 3 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 70 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 65)
            {
                // For example, 68 becomes 70.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 70;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 3 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 65)
            {
                // For example, 50 becomes 55, and 65 becomes exactly 70.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 4 has a cap of 130, and health above 125 is set to it.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 4 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 130)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 130;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 4 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 130 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 125)
            {
                // For example, 127 becomes 130.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 130;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 4 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 125)
            {
                // For example, 120 becomes 125.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 5 uses the same cap of 130 and threshold of 125 as character 4.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 5 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 130)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 130;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 5 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 130 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 125)
            {
                // For example, 129 becomes 130.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 130;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 5 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 125)
            {
                // For example, 125 becomes exactly 130.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 6 has a cap of 100, with the same thresholds as character 0.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 6 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 100)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 6 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 100 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 95)
            {
                // For example, 96 becomes 100.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 6 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 95)
            {
                // For example, 80 becomes 85.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 7 also has a cap of 100, with thresholds 100 and 95.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 7 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 100)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 7 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 100 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 95)
            {
                // For example, 99 becomes 100.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 100;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 7 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 95)
            {
                // For example, 95 becomes exactly 100.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            // Character 8 has the highest cap, 200, and health above 195 is set to it. A character
            // number outside 0 to 8 matches none of these chains, so that tick shows the animation
            // and starts the cooldown but heals nothing.
            if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 8 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] == 200)
            {
                //do nothing
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 200;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 8 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] < 200 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] > 195)
            {
                // For example, 198 becomes 200.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] = 200;

            }
            else if (other.gameObject.GetComponent<PlayerController>().currentCharacterNumber == 8 && player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] <= 195)
            {
                // For example, 150 becomes 155. Starting from 100, this character needs 20 ticks,
                // or 20 seconds, to reach 200.
                player.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] += 5;

            }

            
            
        }
       
        
    }

    /// <summary>
    /// Only hides the animation. health_active is left to HealthTime, so re-entering within the
    /// same second still waits out the cooldown.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            // HealthTime only ever shows the animation, so without this it would stay visible
            // after the player walks out.
            hp_animation.SetActive(false);
        }
       
    }

    /// <summary>
    /// The cooldown for one heal tick. It closes the gate and shows the animation, waits one
    /// second, then opens the gate again.
    /// </summary>
    IEnumerator HealthTime()
    {
        health_active = true;
        // The animation is shown again on every tick, so it returns if the player left and came
        // back.
        hp_animation.SetActive(true);
        
        // This one-second wait sets the heal rate at 5 health per second.
        yield return new WaitForSeconds(1);

        // Opening the gate again lets the next stay callback heal. The animation stays on until
        // the player exits.
        health_active = false;
    }
}
