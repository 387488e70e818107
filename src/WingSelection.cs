/*
 * Applies the equipped wing's effects to whichever of three PlayerController characters is active.
 * Start reads that character's wing index from PlayerPrefs ("Wing", "CH2Wing" or "CH3Wing"), shows
 * only the matching wing object, and applies a one-time change to speed, dash cooldown or health.
 * Update then runs the ongoing effects: flagging bullets for wings 5 and 12, a timed heal for wing
 * 6, and a low-health speed jump for wing 10. Wing 2 also gets a two-second speed burst when hit
 * by an enemy bullet, and the burst is undone from the tempSpeed captured in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WingSelection : MonoBehaviour {
    public GameObject[] wings;
    PlayerController player;
    /// <summary>
    /// Set together with coolingIsDown once a Start bonus is applied. Both are cleared just before
    /// the bonus chain, so their guards there always pass.
    /// </summary>
    private bool speedIsUp;
    private bool coolingIsDown;
    /// <summary>
    /// Only written for wing 2: the speed after its Start bonus, which Wing2Speed restores when a
    /// burst ends.
    /// </summary>
    public float tempSpeed;
    /// <summary>
    /// True while a wing 2 burst is running, so further hits in that window don't multiply speed
    /// again.
    /// </summary>
    private bool speedTrigger;
    public GameObject[] bulletActive;
    /// <summary>
    /// True while an AutoRecoveWing run is pending, so Update keeps at most one heal cycle going.
    /// </summary>
    private bool wingAutoRecover;
    /// <summary>
    /// Captured before any wing multiplier, so wing 10's low-health boost scales the base speed and
    /// not the boosted one.
    /// </summary>
    float originalSpeed;
    // Start is called before the first frame update
    void Start () {
        player = GetComponent<PlayerController> ();
        // Read before the bonus chain below changes speed for the same character.
        originalSpeed = player.speed[player.currentCharacterNumber];
        // Characters are checked in order 0, 1, 2, and only the first active one picks the wings.
        // If none is active, no wing is toggled and no bonus applies.
        if (GetComponent<PlayerController> ().players[0].activeSelf) {
            for (int i = 0; i < wings.Length; i++) {
                // The stored index is the wings array index. A missing key reads as 0, so wings[0]
                // is shown. An index past the array's end hides every wing.
                if (i == PlayerPrefs.GetInt ("Wing")) {
                    wings[i].SetActive (true);
                } else {
                    wings[i].SetActive (false);
                }

            }
        } else if (GetComponent<PlayerController> ().players[1].activeSelf) {
            for (int i = 0; i < wings.Length; i++) {
                if (i == PlayerPrefs.GetInt ("CH2Wing")) {
                    wings[i].SetActive (true);
                } else {
                    wings[i].SetActive (false);
                }

            }
        } else if (GetComponent<PlayerController> ().players[2].activeSelf) {
            for (int i = 0; i < wings.Length; i++) {
                if (i == PlayerPrefs.GetInt ("CH3Wing")) {
                    wings[i].SetActive (true);
                } else {
                    wings[i].SetActive (false);
                }

            }
        }
        speedIsUp = false;
        coolingIsDown = false;
        speedTrigger = false;
        // && binds tighter than ||, so each part reads as "character i is active and its key
        // equals n". For wing 1, a speed of 10 becomes 12 and a dash cooldown of 1.0 becomes 0.6.
        if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 1 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 1 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 1 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.2f;
            player.dashCoolDown = player.dashCoolDown * 0.6f;
            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 2 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 2 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 2 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.2f;
            player.dashCoolDown = player.dashCoolDown * 0.9f;
            // With a base speed of 10, tempSpeed becomes 12. That is the value a hit-triggered
            // burst returns to.
            tempSpeed = player.speed[player.currentCharacterNumber];
            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 3 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 3 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 3 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.25f;
            player.dashCoolDown = player.dashCoolDown * 0.8f;
            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 4 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 4 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 4 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.2f;
            player.dashCoolDown = player.dashCoolDown * 0.9f;
            // Current health is set from the old starting health before starting health is raised.
            // From 100, both end at 110; in the other order, current would be 121.
            player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber] * 1.1f;
            player.startingHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber] * 1.1f;
            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 5 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 5 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 5 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.3f;
            player.dashCoolDown = player.dashCoolDown * 0.9f;

            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 6 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 6 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 6 && !speedIsUp && !coolingIsDown) {
            // Wing 6 gets only a speed bonus here; its healing runs from Update.
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.2f;

            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 7 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 7 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 7 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.2f;
            player.dashCoolDown = player.dashCoolDown * 0.8f;
            speedIsUp = true;
            coolingIsDown = true;
        } else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 8 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 8 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 8 && !speedIsUp && !coolingIsDown) {
            // Wings 8 to 12 change speed only. Index 0 or any index not listed gets no stat
            // change.
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.15f;
            speedIsUp = true;
            coolingIsDown = true;

        }
        else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 9 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 9 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 9 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.25f;
            speedIsUp = true;
            coolingIsDown = true;

        }
        else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 10 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 10 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 10 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.3f;
            speedIsUp = true;
            coolingIsDown = true;

        }else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 11 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 11 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 11 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.3f;
            speedIsUp = true;
            coolingIsDown = true;

        }else if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 12 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 12 && !speedIsUp && !coolingIsDown || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 12 && !speedIsUp && !coolingIsDown) {
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.35f;
            speedIsUp = true;
            coolingIsDown = true;

        }
        // Copied after any bonus, so PlayerController's tempSpeed holds the wing-adjusted speed,
        // or the unchanged speed when no wing matched.
        player.tempSpeed = player.speed[player.currentCharacterNumber];
    }

    // Update is called once per frame
    void Update () {
        // Runs every frame for wings 5 and 12 and re-flags every live bullet, including ones fired
        // since the last frame.
        if (GetComponent<PlayerController> ().players[0].activeSelf && (PlayerPrefs.GetInt ("Wing") == 5 || PlayerPrefs.GetInt ("Wing") == 12) || GetComponent<PlayerController> ().players[1].activeSelf && (PlayerPrefs.GetInt ("CH2Wing") == 5 || PlayerPrefs.GetInt ("CH2Wing") == 12) || GetComponent<PlayerController> ().players[2].activeSelf && (PlayerPrefs.GetInt ("CH3Wing") == 5 || PlayerPrefs.GetInt ("CH3Wing") == 12)) {
            // The single search returns early when no bullet exists, so the array is only rebuilt
            // when there is something to mark.
            if (GameObject.FindGameObjectWithTag ("bullet") != null) {
                bulletActive = GameObject.FindGameObjectsWithTag ("bullet");
                for (int i = 0; i < bulletActive.Length; i++) {
                    // Matching is by exact clone name. Each name maps to its own bullet component,
                    // and bullets with any other name are left untouched.
                    if (bulletActive[i].name == "NormalBullet(Clone)") {
                        bulletActive[i].GetComponent<BulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "AimingBullet1(Clone)") {
                        bulletActive[i].GetComponent<AimingBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "TriShooBullet2(Clone)") {
                        bulletActive[i].GetComponent<TriShootBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "LaserBullet3(Clone)") {
                        bulletActive[i].GetComponent<LaserBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "FrontEndBullet4(Clone)") {
                        bulletActive[i].GetComponent<FrontEndBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "ExplodeBullet5(Clone)") {
                        bulletActive[i].GetComponent<ExplodeBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "WaterBomb6(Clone)") {
                        bulletActive[i].GetComponent<WaterBombBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "SlowGun7(Clone)") {
                        bulletActive[i].GetComponent<SlowBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "ThunderBullet8(Clone)") {
                        bulletActive[i].GetComponent<ThunderBulletControl> ().wingAttackIsActivated = true;
                    } else if (bulletActive[i].name == "MachineGun10(Clone)") {
                        bulletActive[i].GetComponent<MachineBulletControl> ().wingAttackIsActivated = true;
                    }

                }
            }
        }

        // Starts one heal cycle for wing 6 whenever none is pending, so a cycle begins about every
        // 5 seconds.
        if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 6 && !wingAutoRecover || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 6 && !wingAutoRecover || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 6 && !wingAutoRecover) {
            StartCoroutine (AutoRecoveWing ());
        }
        // At or below 30% of starting health, speed becomes 1.5 times the pre-bonus speed. With a
        // base of 10 and starting health 100, health 30 gives speed 15 in place of 13 from wing
        // 10's Start bonus.
        if (GetComponent<PlayerController> ().players[0].activeSelf && PlayerPrefs.GetInt ("Wing") == 10 && player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.30f || GetComponent<PlayerController> ().players[1].activeSelf && PlayerPrefs.GetInt ("CH2Wing") == 10 && player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.30f || GetComponent<PlayerController> ().players[2].activeSelf && PlayerPrefs.GetInt ("CH3Wing") == 10 && player.currentHealth[player.currentCharacterNumber] <= player.startingHealth[player.currentCharacterNumber] * 0.30f) {
            player.speed[player.currentCharacterNumber] = originalSpeed * 1.5f;
        }
    }
    private void OnCollisionEnter2D (Collision2D other) {
        // Each of the three clauses needs an "EnemyBullet" tag, no burst already running, and wing
        // 2 on the active character.
        if (other.gameObject.tag == "EnemyBullet" && !speedTrigger && PlayerPrefs.GetInt ("Wing") == 2 && GetComponent<PlayerController> ().players[0].activeSelf ||
            other.gameObject.tag == "EnemyBullet" && !speedTrigger && PlayerPrefs.GetInt ("CH2Wing") == 2 && GetComponent<PlayerController> ().players[1].activeSelf ||
            other.gameObject.tag == "EnemyBullet" && !speedTrigger && PlayerPrefs.GetInt ("CH3Wing") == 2 && GetComponent<PlayerController> ().players[2].activeSelf) {
            // Multiplies the current speed, for example 12 becomes 15.6.
            player.speed[player.currentCharacterNumber] = player.speed[player.currentCharacterNumber] * 1.3f;
            speedTrigger = true;
            StartCoroutine (Wing2Speed ());
        }
    }
    IEnumerator Wing2Speed () {
        yield return new WaitForSeconds (2f);
        speedTrigger = false;
        // Speed is set back to tempSpeed rather than divided, so any other speed change during the
        // two seconds is overwritten.
        player.speed[player.currentCharacterNumber] = tempSpeed;
    }
    IEnumerator AutoRecoveWing () {
        // Raised before the wait so Update doesn't start further cycles on the frames in between.
        wingAutoRecover = true;
        yield return new WaitForSeconds (5f);
        // Wing, character and health are checked again after the wait, since they may have changed
        // in those 5 seconds.
        if (player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && PlayerPrefs.GetInt ("Wing") == 6 && GetComponent<PlayerController> ().players[0].activeSelf ||
            player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && PlayerPrefs.GetInt ("CH2Wing") == 6 && GetComponent<PlayerController> ().players[1].activeSelf ||
            player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && PlayerPrefs.GetInt ("CH3Wing") == 6 && GetComponent<PlayerController> ().players[2].activeSelf) {

            // Heals 1% of starting health per cycle. With starting health 200, current health 150
            // becomes 152.
            player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.01f;

            // Caps the overshoot. With starting health 100, 99.5 becomes 100.5 and is then clamped
            // to 100.
            if (player.currentHealth[player.currentCharacterNumber] >= player.startingHealth[player.currentCharacterNumber]) {
                player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber];
            }

        }
        // Clearing the flag lets Update start the next cycle on the following frame.
        wingAutoRecover = false;
    }

}
