/*
 * Applies the saved armor choice of whichever of the three player characters is active, reading
 * the key "Armor", "CH2Armor" or "CH3Armor" by slot. Start shows the matching armor object, hides
 * the two half-health armor objects, shows the wall armor for index 3, scales health for 4, 5 and
 * 6, and seeds the health tracking for 10. Update checks the saved index again every frame and
 * runs at most one armor effect per frame. The coroutines share the autoRecover and
 * recoverStoneIsActive flags with Update, so only one of each is pending at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ArmorSelection : MonoBehaviour {

    /// <summary>
    /// Indexed by saved armor number; Start activates only the element whose index equals the saved
    /// value, so an out-of-range value leaves every element inactive.
    /// </summary>
    public GameObject[] armors;
    /// <summary>
    /// Cached in Start after the armor objects are set up; Update and both coroutines read health
    /// through it.
    /// </summary>
    PlayerController player;

    public GameObject healthArmor;
    /// <summary>
    /// Latch that lets armor 1 show its object only once, even though the half-health check runs
    /// every frame.
    /// </summary>
    bool healthArmorIsActivated;

    public GameObject attackArmor;
    /// <summary>
    /// Same one-shot latch for armor 2, which also stops its half-health refill from repeating.
    /// </summary>
    bool attackArmorIsActivated;

    public GameObject wallArmor;

    /// <summary>
    /// True from the start of AutoRecoverOneAndTwoArmor until its tick finishes, so Update does not
    /// stack more regeneration coroutines.
    /// </summary>
    bool autoRecover;

    public GameObject recoveringStone;
    public Transform recovringStoneAppearPoint;
    /// <summary>
    /// True for the whole spawn cycle of RecoveringStone, so Update starts the next cycle only
    /// after the current one ends.
    /// </summary>
    bool recoverStoneIsActive;
    /// <summary>
    /// Makes only the first stone wait an extra 5 seconds before it spawns.
    /// </summary>
    bool firstInvoke;

    /// <summary>
    /// Refilled by a tag search on each frame that armor 8 or 9 flags bullets.
    /// </summary>
    public GameObject[] bulletActive;
    int attackIncrease;

    public GameObject steam;
    public GameObject steamPoint;
    /// <summary>
    /// For armor 10: health of the active character this frame, compared with preHealth, the value
    /// from the previous frame, to detect damage.
    /// </summary>
    public float currentHealth;
    public float preHealth;

    // Use this for initialization
    void Start () {

        // Slots are tested in order 0, 1, 2 and the first active one picks the key; if none is
        // active, the armor objects keep their scene state.
        if (GetComponent<PlayerController>().players[0].activeSelf)
        {
            for (int i = 0; i < armors.Length; ++i)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so armor 0 is shown when nothing
                // has been saved.
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    armors[i].SetActive(true);
                }
                else
                    armors[i].SetActive(false);
            }
        }else if (GetComponent<PlayerController>().players[1].activeSelf)
        {
            for (int i = 0; i < armors.Length; ++i)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    armors[i].SetActive(true);
                }
                else
                    armors[i].SetActive(false);
            }
        }else if (GetComponent<PlayerController>().players[2].activeSelf)
        {
            for (int i = 0; i < armors.Length; ++i)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    armors[i].SetActive(true);
                }
                else
                    armors[i].SetActive(false);
            }
        }

        player = GetComponent<PlayerController>();

        // Both half-health armor objects start hidden and unlatched; Update reveals at most one of
        // them later.
        healthArmor.SetActive(false);
        healthArmorIsActivated = false;

        attackArmor.SetActive(false);
        attackArmorIsActivated = false;

        // Index 3 has no per-frame effect; it only shows the wall armor object here.
        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 3) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") ==3) ||
            (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 3))
        {
            wallArmor.SetActive(true);
        }
        else
            wallArmor.SetActive(false);


        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 4) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 4) ||
            (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 4))
        {
            // The loop bound comes from currentHealth but also indexes startingHealth, so the two
            // arrays must be the same length. Both arrays are scaled together, which keeps the
            // health ratio: 100 of 100 becomes 200 of 200.
            for (int i = 0; i < gameObject.GetComponent<PlayerController>().currentHealth.Length; ++i)
            {
                gameObject.GetComponent<PlayerController>().startingHealth[i] = gameObject.GetComponent<PlayerController>().startingHealth[i] * 2;
                gameObject.GetComponent<PlayerController>().currentHealth[i] = gameObject.GetComponent<PlayerController>().currentHealth[i] * 2;
            }
        }

        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 5) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 5) ||
                (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 5))
        {
            // Armor 5 scales health by 1.7, so 100 becomes 170; it also regenerates in Update.
            for (int i = 0; i < gameObject.GetComponent<PlayerController>().currentHealth.Length; ++i)
            {
                gameObject.GetComponent<PlayerController>().startingHealth[i] = gameObject.GetComponent<PlayerController>().startingHealth[i] * 1.7f;
                gameObject.GetComponent<PlayerController>().currentHealth[i] = gameObject.GetComponent<PlayerController>().currentHealth[i] * 1.7f;
            }
        }

        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 6) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 6) ||
                (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 6))
        {
            // Armor 6 scales by 1.4, so 100 becomes 140, and regenerates at twice the rate of
            // armor 5.
            for (int i = 0; i < gameObject.GetComponent<PlayerController>().currentHealth.Length; ++i)
            {
                gameObject.GetComponent<PlayerController>().startingHealth[i] = gameObject.GetComponent<PlayerController>().startingHealth[i] * 1.4f;
                gameObject.GetComponent<PlayerController>().currentHealth[i] = gameObject.GetComponent<PlayerController>().currentHealth[i] * 1.4f;
            }
        }

        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 10) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 10) ||
                (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 10))
        {
            // Seeding both values with the current health keeps the first Update from seeing a
            // false drop.
            currentHealth = player.currentHealth[player.currentCharacterNumber];
            preHealth = player.currentHealth[player.currentCharacterNumber];
        }

    }
	
	// Update is called once per frame
	void Update () {

        // Only one branch of this chain can match, because each character has a single saved
        // index.
        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 1) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 1) ||
                (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 1))
        {
            // Armor 1 triggers at or below half of starting health, for example 50 or less of 100,
            // and shows the health armor once.
            if (player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.50 && healthArmorIsActivated == false)
            {
                healthArmor.SetActive(true);
                healthArmorIsActivated = true;
            }
        }else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 2) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 2) ||
                (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 2))
        {
            if (player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.50 && attackArmorIsActivated == false)
            {
                attackArmor.SetActive(true);
                attackArmorIsActivated = true;
                // The refill is half of starting health and is added only at or below half, so
                // health never passes starting health: 40 of 100 becomes 90.
                player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.50f;
            }
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 5 && autoRecover != true) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 5 && autoRecover != true) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 5 && autoRecover != true)))
        {
            // Armor 5 starts one regeneration tick whenever none is pending, giving about one tick
            // every 5 seconds.
            StartCoroutine(AutoRecoverOneAndTwoArmor());
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 6 && autoRecover != true) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 6 && autoRecover != true) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 6 && autoRecover != true)))
        {
            // Armor 6 uses the same coroutine; the rate is chosen inside it from the saved index.
            StartCoroutine(AutoRecoverOneAndTwoArmor());
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 7 && recoverStoneIsActive != true) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 7 && recoverStoneIsActive != true) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 7 && recoverStoneIsActive != true)))
        {
            // Armor 7 starts a stone cycle whenever the previous cycle has ended.
            StartCoroutine(RecoveringStone());
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 8) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 8) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 8)))
        {
            // Armor 8 acts only at or below 30 percent of starting health and only while at least
            // one bullet-tagged object exists. It runs every frame, so bullets fired later are
            // flagged too.
            if (player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.30 && GameObject.FindGameObjectWithTag("bullet") != null)
            {
                bulletActive = GameObject.FindGameObjectsWithTag("bullet");
                for (int i = 0; i < bulletActive.Length; i++)
                {
                    // Unity names Instantiate copies after the prefab with "(Clone)" appended, so
                    // matching depends on these exact prefab names. Tagged bullets with any other
                    // name are left unchanged.
                    if (bulletActive[i].name == "NormalBullet(Clone)")
                    {
                        bulletActive[i].GetComponent<BulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "AimingBullet1(Clone)")
                    {
                        bulletActive[i].GetComponent<AimingBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "TriShooBullet2(Clone)")
                    {
                        bulletActive[i].GetComponent<TriShootBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "LaserBullet3(Clone)")
                    {
                        bulletActive[i].GetComponent<LaserBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "FrontEndBullet4(Clone)")
                    {
                        bulletActive[i].GetComponent<FrontEndBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "ExplodeBullet5(Clone)")
                    {
                        bulletActive[i].GetComponent<ExplodeBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "WaterBomb6(Clone)")
                    {
                        bulletActive[i].GetComponent<WaterBombBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "SlowGun7(Clone)")
                    {
                        bulletActive[i].GetComponent<SlowBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "ThunderBullet8(Clone)")
                    {
                        bulletActive[i].GetComponent<ThunderBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "MachineGun10(Clone)")
                    {
                        bulletActive[i].GetComponent<MachineBulletControl>().attackIsActivated = true;
                    }
                }
            }
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 9) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 9) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 9)))
        {
            // Armor 9 flags bullets in the same way as armor 8, but at any health.
            if (GameObject.FindGameObjectWithTag("bullet") != null)
            {
                bulletActive = GameObject.FindGameObjectsWithTag("bullet");
                for (int i = 0; i < bulletActive.Length; i++)
                {
                    if (bulletActive[i].name == "NormalBullet(Clone)")
                    {
                        bulletActive[i].GetComponent<BulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "AimingBullet1(Clone)")
                    {
                        bulletActive[i].GetComponent<AimingBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "TriShooBullet2(Clone)")
                    {
                        bulletActive[i].GetComponent<TriShootBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "LaserBullet3(Clone)")
                    {
                        bulletActive[i].GetComponent<LaserBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "FrontEndBullet4(Clone)")
                    {
                        bulletActive[i].GetComponent<FrontEndBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "ExplodeBullet5(Clone)")
                    {
                        bulletActive[i].GetComponent<ExplodeBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "WaterBomb6(Clone)")
                    {
                        bulletActive[i].GetComponent<WaterBombBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "SlowGun7(Clone)")
                    {
                        bulletActive[i].GetComponent<SlowBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "ThunderBullet8(Clone)")
                    {
                        bulletActive[i].GetComponent<ThunderBulletControl>().attackIsActivated = true;
                    }
                    else if (bulletActive[i].name == "MachineGun10(Clone)")
                    {
                        bulletActive[i].GetComponent<MachineBulletControl>().attackIsActivated = true;
                    }
                }
            }
        }else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Armor") == 10) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Armor") == 10) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Armor") == 10)))
        {
            currentHealth = player.currentHealth[player.currentCharacterNumber];
            // A drop in health since last frame counts as a hit; a rise from healing does not.
            if (preHealth > currentHealth)
            {
                // Each hit has a 10 percent chance to spawn steam at steamPoint.
                if (Random.value < 0.1)
                {
                    GameObject steamClone = Instantiate(steam, steamPoint.transform.position, steamPoint.transform.rotation) as GameObject;
                }
            }
            // Updating every frame means each drop is counted only once.
            preHealth = currentHealth;

        }


    }

    /// <summary>
    /// Performs one regeneration tick after a 5 second wait, then clears autoRecover so Update can
    /// start the next tick. The flag is set before the first yield, so Update sees it on the next
    /// frame.
    /// </summary>
    IEnumerator AutoRecoverOneAndTwoArmor()
    {
        autoRecover = true;
        yield return new WaitForSeconds(5);
        // The rate follows the armor key of the character active now.
        string armorKey = player.players[0].activeSelf ? "Armor" : player.players[1].activeSelf ? "CH2Armor" : "CH3Armor";
        // Heals only below starting health: armor 5 adds 1 percent of starting health per tick and
        // armor 6 adds 2 percent, capped at starting health. Example with armor 5 and starting
        // health 170: 168.5 plus 1.7 gives 170.2, which is clamped to 170.
        if (player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] &&
                    PlayerPrefs.GetInt(armorKey) == 5)
        {
            player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.01f;
            if (player.currentHealth[player.currentCharacterNumber] >= player.startingHealth[player.currentCharacterNumber])
            {
                player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber];
            }
        }
        else if (player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] &&
                  PlayerPrefs.GetInt(armorKey) == 6)
        {
            player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.02f;
            if (player.currentHealth[player.currentCharacterNumber] >= player.startingHealth[player.currentCharacterNumber])
            {
                player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber];
            }
        }

        autoRecover = false;
    }

    /// <summary>
    /// Spawns one stone per cycle: the first cycle waits 5 seconds before spawning, and each cycle
    /// then holds the flag for 10 seconds. Stones therefore appear at about 5 seconds and then
    /// about every 10 seconds after that.
    /// </summary>
    IEnumerator RecoveringStone()
    {
        recoverStoneIsActive = true;

        if (firstInvoke != true)
        {
            firstInvoke = true;
            yield return new WaitForSeconds(5);
        }
        GameObject recoverClone = Instantiate(recoveringStone, recovringStoneAppearPoint.position, recovringStoneAppearPoint.rotation) as GameObject;
        yield return new WaitForSeconds(10);
        recoverStoneIsActive = false;
    }
}
