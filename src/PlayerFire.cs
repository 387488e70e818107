/*
 * Spawns the player's bullets on a fixed timer while isFiring is true. Update counts shotCounter
 * down by frame time. When it reaches zero, Update resets the counter to timeBetweenShots and
 * fires one volley. The volley's bullet type and firepoints come from the saved "Head" value, and
 * for some heads also from the active character's body value ("Body", "CH2Body" or "CH3Body").
 * Each volley clones a bullet prefab at one or more firepoint transforms, usually with a muzzle
 * effect placed at an entry of muzzleTransform. The machine head instead starts the MachineGun
 * coroutine, which spreads paired shots 0.1 s apart. Everything reads PlayerController on the same
 * GameObject, so that component must be present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerFire : MonoBehaviour
{
    /// <summary>
    /// Gates all firing in Update. While it is false, shotCounter is held at 0, so the first frame
    /// after it turns true fires a volley at once instead of waiting a full interval.
    /// </summary>
    public bool isFiring;

    private float bulletSpeed;
    /// <summary>
    /// Seconds between volleys. Update resets the counter to this value instead of adding to it, so
    /// any overshoot is dropped and the real interval rounds up to whole frames. For example, 0.25
    /// at 60 fps (about 0.0167 s per frame) still leaves about 0.0003 after 15 frames, so the
    /// volley comes on frame 16, about 0.267 s apart.
    /// </summary>
    public float timeBetweenShots;
    /// <summary>
    /// Countdown to the next volley, shown in the inspector. It falls by Time.deltaTime each firing
    /// frame and fires when it is at or below 0.
    /// </summary>
    [SerializeField] private float shotCounter;

    private bool triggerFire;

    // Normal Bullet Type
    [SerializeField] public GameObject normalFirePoint;
    /// <summary>
    /// Spawned only in the fallback branch, when no numbered head matches. normalFirePoint is also
    /// shared by the aiming head (1) and the boomerang head (9).
    /// </summary>
    [SerializeField] public BulletControl normalBullet;
    // Aiming Bullet Type
    [SerializeField] public AimingBulletControl aimingBulletControl;

    // Shotgun Bullet Type
    [SerializeField] public TriShootBulletControl trishootBullet;
    /// <summary>
    /// Firepoints 1 to 3 are used on every shotgun volley. Firepoints 4 and 5 are added only when
    /// the active character's body value is 4, giving five pellets instead of three.
    /// </summary>
    [SerializeField] public GameObject shotgunFirepoint1;
    [SerializeField] public GameObject shotgunFirepoint2;
    [SerializeField] public GameObject shotgunFirepoint3;
    [SerializeField] public GameObject shotgunFirepoint4;
    [SerializeField] public GameObject shotgunFirepoint5;

    // Laser Gun Bullet Type
    [SerializeField] public LaserBulletControl laserBullet;
    /// <summary>
    /// Both laser points fire on every laser volley, so each volley makes two beams.
    /// </summary>
    [SerializeField] public GameObject laserFirePoint;
    [SerializeField] public GameObject laserFirePoint2;

    // Front End Bullet Type
    [SerializeField] public FrontEndBulletControl frontendBullet;
    /// <summary>
    /// frontFirepoint and endFirepoint always fire for this head. endFirepoint2 and endFirepoint3
    /// are added only when the active character's body value is 9.
    /// </summary>
    [SerializeField] public GameObject frontFirepoint;
    [SerializeField] public GameObject endFirepoint;
    [SerializeField] public GameObject endFirepoint2;
    [SerializeField] public GameObject endFirepoint3;

    // Explode Bullet Type
    [SerializeField] public ExplodeBulletControl explodeBullet;
    /// <summary>
    /// Firepoints 1 to 5 always fire for the explode head. Firepoints 6 and 7 are added only with
    /// body value 4, so a volley is five or seven bullets.
    /// </summary>
    [SerializeField] public GameObject explodeFirepoint1;
    [SerializeField] public GameObject explodeFirepoint2;
    [SerializeField] public GameObject explodeFirepoint3;
    [SerializeField] public GameObject explodeFirepoint4;
    [SerializeField] public GameObject explodeFirepoint5;
    [SerializeField] public GameObject explodeFirepoint6;
    [SerializeField] public GameObject explodeFirepoint7;

    // WaterBomb Bullet Type
    [SerializeField] public WaterBombBulletControl waterBombBullet;
    /// <summary>
    /// The water bomb volley is a single bullet here and spawns no muzzle effect.
    /// </summary>
    [SerializeField] public GameObject bombFirepoint;

    //Slow Bullet Type
    [SerializeField] public SlowBulletControl slowBullet;
    /// <summary>
    /// Both slow points fire on every slow volley, sharing one muzzle effect.
    /// </summary>
    [SerializeField] public GameObject slowFirePoint;
    [SerializeField] public GameObject slowFirePoint2;

    //Thunder Bullet Type
    [SerializeField] public ThunderBulletControl thunderBullet;
    /// <summary>
    /// The thunder volley is a single bullet with no muzzle effect.
    /// </summary>
    [SerializeField] public GameObject thunderFirepoint;

    //Boomerang Bullet Type
    [SerializeField] public BoomerangBulletControl boomerangBullet;
    /// <summary>
    /// Latch for the boomerang head: while it is true, that head's volleys spawn nothing. Only
    /// another script can clear it, since this class only ever sets it to true.
    /// </summary>
    public bool boomerangIsShooted;

    //Machine Bullet Type
    [SerializeField] public MachineBulletControl machineBullet;
    /// <summary>
    /// Used only by MachineGun. Each step fires one numbered point together with one "_1" point,
    /// and which pairs appear depends on the random roll and the body check.
    /// </summary>
    [SerializeField] public GameObject machineFirepoint1;
    [SerializeField] public GameObject machineFirepoint1_1;
    [SerializeField] public GameObject machineFirepoint2;
    [SerializeField] public GameObject machineFirepoint2_1;
    [SerializeField] public GameObject machineFirepoint3;
    [SerializeField] public GameObject machineFirepoint3_1;
    [SerializeField] public GameObject machineFirepoint4;
    [SerializeField] public GameObject machineFirepoint4_1;
    [SerializeField] public GameObject machineFirepoint5;
    [SerializeField] public GameObject machineFirepoint5_1;

    //Muzzle Animations
    [SerializeField] public GameObject muzzleAnime;
    /// <summary>
    /// Head-specific muzzle effects. The laser effect uses muzzleTransform[1], front-end uses [2]
    /// and [3], frozen (slow) uses [4], and machine uses [5]. The plain muzzleAnime uses [0].
    /// </summary>
    [SerializeField] public GameObject muzzleAnimeLaserFire;
    [SerializeField] public GameObject muzzleAnimeMachineFire;
    [SerializeField] public GameObject muzzleAnimeFrozenFire;
    [SerializeField] public GameObject muzzleAnimeFrontEnd;
    /// <summary>
    /// Indexed directly by each head's branch, so it needs at least six entries for every head to
    /// fire. A shorter array throws IndexOutOfRangeException only when a head that needs a missing
    /// index is selected.
    /// </summary>
    [SerializeField] public Transform[] muzzleTransform;

    void Start()
    {
    }
    /// <summary>
    /// Runs once per frame. At most one volley fires per frame, even if a long frame covers several
    /// intervals.
    /// </summary>
    void Update()
    {
        if (isFiring)
        {
            shotCounter -= Time.deltaTime;
            // With a long frame or a small timeBetweenShots, the counter can go well below zero,
            // yet only one volley comes out and the extra time is discarded.
            if (shotCounter <= 0)
            {
                shotCounter = timeBetweenShots; //firing rate

                // Each head test has the form (players[i].activeSelf && Head == n) for i = 0 to 2.
                // The "Head" key is shared, so this really means Head equals n and at least one of
                // the three players is active. The branches are checked in order 2, 1, 3, 4, 5, 6,
                // 7, 8, 9, 10, and the first match wins.
                if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 2) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 2) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 2)) // shotgun
                {
                    // Unlike the head, the body value is per character, using "Body" for
                    // players[0], "CH2Body" for players[1] and "CH3Body" for players[2]. The check
                    // passes if any active character's own key holds 4.
                    if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 4) ||
                        (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 4) ||
                        (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 4))
                    {
                        // Five-pellet shotgun: one muzzle effect at muzzleTransform[0] plus a
                        // pellet at each of the five shotgun firepoints, each clone taking its
                        // firepoint's position and rotation.
                        GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                        TriShootBulletControl newBullet1 = Instantiate(trishootBullet, shotgunFirepoint1.transform.position, shotgunFirepoint1.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet3 = Instantiate(trishootBullet, shotgunFirepoint2.transform.position, shotgunFirepoint2.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet4 = Instantiate(trishootBullet, shotgunFirepoint3.transform.position, shotgunFirepoint3.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet5 = Instantiate(trishootBullet, shotgunFirepoint4.transform.position, shotgunFirepoint4.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet6 = Instantiate(trishootBullet, shotgunFirepoint5.transform.position, shotgunFirepoint5.transform.rotation) as TriShootBulletControl;
                    }
                    else // NoneBody
                    {
                        // Without the matching body, only the first three shotgun firepoints fire.
                        GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                        TriShootBulletControl newBullet1 = Instantiate(trishootBullet, shotgunFirepoint1.transform.position, shotgunFirepoint1.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet3 = Instantiate(trishootBullet, shotgunFirepoint2.transform.position, shotgunFirepoint2.transform.rotation) as TriShootBulletControl;
                        TriShootBulletControl newBullet4 = Instantiate(trishootBullet, shotgunFirepoint3.transform.position, shotgunFirepoint3.transform.rotation) as TriShootBulletControl;
                    }
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 1) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 1) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 1))  // normal
                {
                    // Head 1 fires the aiming bullet prefab, not normalBullet, from
                    // normalFirePoint with the generic muzzle effect.
                    GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                    AimingBulletControl newBullet1 = Instantiate(aimingBulletControl, normalFirePoint.transform.position, normalFirePoint.transform.rotation) as AimingBulletControl;
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 3) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 3) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 3))  // lazer
                {
                    // The laser uses its own muzzle effect at muzzleTransform[1] and fires two
                    // bullets per volley.
                    GameObject newMuzzle1 = Instantiate(muzzleAnimeLaserFire, muzzleTransform[1].transform.position, muzzleTransform[1].transform.rotation) as GameObject;
                    LaserBulletControl newBullet1 = Instantiate(laserBullet, laserFirePoint.transform.position, laserFirePoint.transform.rotation) as LaserBulletControl;
                    LaserBulletControl newBullet2 = Instantiate(laserBullet, laserFirePoint2.transform.position, laserFirePoint2.transform.rotation) as LaserBulletControl;
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 4) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 4) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 4))  // frontend
                {
                    // Front-end volleys grow from two to four bullets when any active character's
                    // body key holds 9.
                    if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 9) ||
                        (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 9) ||
                        (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 9))
                    {
                        // Two front-end muzzle effects, at muzzleTransform[2] and [3], plus four
                        // bullets: one front and three end points.
                        GameObject newMuzzle1 = Instantiate(muzzleAnimeFrontEnd, muzzleTransform[2].transform.position, muzzleTransform[2].transform.rotation) as GameObject;
                        GameObject newMuzzle2 = Instantiate(muzzleAnimeFrontEnd, muzzleTransform[3].transform.position, muzzleTransform[3].transform.rotation) as GameObject;
                        FrontEndBulletControl newBullet1 = Instantiate(frontendBullet, frontFirepoint.transform.position, frontFirepoint.transform.rotation) as FrontEndBulletControl;
                        FrontEndBulletControl newBullet2 = Instantiate(frontendBullet, endFirepoint.transform.position, endFirepoint.transform.rotation) as FrontEndBulletControl;
                        FrontEndBulletControl newBullet3 = Instantiate(frontendBullet, endFirepoint2.transform.position, endFirepoint2.transform.rotation) as FrontEndBulletControl;
                        FrontEndBulletControl newBullet5 = Instantiate(frontendBullet, endFirepoint3.transform.position, endFirepoint3.transform.rotation) as FrontEndBulletControl;
                    }
                    else // NoneBody
                    {
                        // Same two muzzle effects as the body variant, but only the front point
                        // and the first end point fire.
                        GameObject newMuzzle1 = Instantiate(muzzleAnimeFrontEnd, muzzleTransform[2].transform.position, muzzleTransform[2].transform.rotation) as GameObject;
                        GameObject newMuzzle2 = Instantiate(muzzleAnimeFrontEnd, muzzleTransform[3].transform.position, muzzleTransform[3].transform.rotation) as GameObject;
                        FrontEndBulletControl newBullet1 = Instantiate(frontendBullet, frontFirepoint.transform.position, frontFirepoint.transform.rotation) as FrontEndBulletControl;
                        FrontEndBulletControl newBullet2 = Instantiate(frontendBullet, endFirepoint.transform.position, endFirepoint.transform.rotation) as FrontEndBulletControl;
                    }
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 5) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 5) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 5))  // explode
                {
                    // The explode head reuses body value 4, the same value that widens the
                    // shotgun.
                    if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 4) ||
                        (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 4) ||
                        (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 4))
                    {
                        // Seven explode bullets, one per explode firepoint, behind the generic
                        // muzzle effect.
                        GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                        ExplodeBulletControl newBullet1 = Instantiate(explodeBullet, explodeFirepoint1.transform.position, explodeFirepoint1.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet2 = Instantiate(explodeBullet, explodeFirepoint2.transform.position, explodeFirepoint2.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet3 = Instantiate(explodeBullet, explodeFirepoint3.transform.position, explodeFirepoint3.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet4 = Instantiate(explodeBullet, explodeFirepoint4.transform.position, explodeFirepoint4.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet5 = Instantiate(explodeBullet, explodeFirepoint5.transform.position, explodeFirepoint5.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet6 = Instantiate(explodeBullet, explodeFirepoint6.transform.position, explodeFirepoint6.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet7 = Instantiate(explodeBullet, explodeFirepoint7.transform.position, explodeFirepoint7.transform.rotation) as ExplodeBulletControl;
                    }
                    else  // NoneBody
                    {
                        // Without the body, explode firepoints 6 and 7 stay idle, so five bullets
                        // fire.
                        GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                        ExplodeBulletControl newBullet1 = Instantiate(explodeBullet, explodeFirepoint1.transform.position, explodeFirepoint1.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet2 = Instantiate(explodeBullet, explodeFirepoint2.transform.position, explodeFirepoint2.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet3 = Instantiate(explodeBullet, explodeFirepoint3.transform.position, explodeFirepoint3.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet4 = Instantiate(explodeBullet, explodeFirepoint4.transform.position, explodeFirepoint4.transform.rotation) as ExplodeBulletControl;
                        ExplodeBulletControl newBullet5 = Instantiate(explodeBullet, explodeFirepoint5.transform.position, explodeFirepoint5.transform.rotation) as ExplodeBulletControl;
                    }
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 6) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 6) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 6))  // waterbomb
                {
                    // Head 6 spawns one water bomb per interval with no muzzle effect.
                    WaterBombBulletControl newBullet1 = Instantiate(waterBombBullet, bombFirepoint.transform.position, bombFirepoint.transform.rotation) as WaterBombBulletControl;
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 7) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 7) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 7))  // slow
                {
                    // The slow head uses the frozen muzzle effect at muzzleTransform[4] and two
                    // bullets.
                    GameObject newMuzzle1 = Instantiate(muzzleAnimeFrozenFire, muzzleTransform[4].transform.position, muzzleTransform[4].transform.rotation) as GameObject;
                    SlowBulletControl newBullet1 = Instantiate(slowBullet, slowFirePoint.transform.position, slowFirePoint.transform.rotation) as SlowBulletControl;
                    SlowBulletControl newBullet2 = Instantiate(slowBullet, slowFirePoint2.transform.position, slowFirePoint2.transform.rotation) as SlowBulletControl;
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 8) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 8) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 8))  // thunder
                {
                    // Head 8 spawns one thunder bullet per interval with no muzzle effect.
                    ThunderBulletControl newBullet1 = Instantiate(thunderBullet, thunderFirepoint.transform.position, thunderFirepoint.transform.rotation) as ThunderBulletControl;
                }
                else if (((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 9) ||
                     (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 9) ||
                     (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 9))) //boomarang
                {
                    // The timer still runs for head 9, but a volley spawns only while the latch is
                    // false, so only one boomerang can be out at a time.
                    if (boomerangIsShooted == false)
                    {
                        // The boomerang leaves from normalFirePoint, the same point the normal and
                        // aiming bullets use.
                        BoomerangBulletControl newBullet1 = Instantiate(boomerangBullet, normalFirePoint.transform.position, normalFirePoint.transform.rotation) as BoomerangBulletControl;
                        boomerangIsShooted = true;
                        // Firing is turned off through PlayerController's theFire reference, not
                        // through this.isFiring directly. So the player has to fire again after
                        // the latch is cleared.
                        gameObject.GetComponent<PlayerController>().theFire.isFiring = false;
                    }
                }
                else if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Head") == 10) ||
                    (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("Head") == 10) ||
                    (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("Head") == 10)) // machine
                {
                    // The machine muzzle effect appears once per volley, at the start, while the
                    // bullets themselves come from the coroutine over the next 0.2 to 0.4 s.
                    GameObject newMuzzle1 = Instantiate(muzzleAnimeMachineFire, muzzleTransform[5].transform.position, muzzleTransform[5].transform.rotation) as GameObject;
                    // The coroutine runs on its own. If timeBetweenShots is shorter than its
                    // length (0.4 s with body 10, 0.2 s without), a new burst starts before the
                    // last one ends and the bursts overlap. Deactivating the GameObject stops any
                    // burst in progress.
                    StartCoroutine(MachineGun());
                }
                else  // NONE HEAD --> NORMAL
                {
                    // Reached when "Head" holds none of 1 to 10, including when the key is unset
                    // (GetInt returns 0 by default). It is also reached when none of the three
                    // players is active.
                    GameObject newMuzzle1 = Instantiate(muzzleAnime, muzzleTransform[0].transform.position, muzzleTransform[0].transform.rotation) as GameObject;
                    BulletControl newBullet1 = Instantiate(normalBullet, normalFirePoint.transform.position, normalFirePoint.transform.rotation) as BulletControl;
                }
            }
        }
        else
        {
            // Reset while not firing, so releasing and pressing fire again always shoots on the
            // first frame.
            shotCounter = 0;
        }
    }

    /// <summary>
    /// One machine-gun burst. A single roll picks one of three fixed orderings of firepoint pairs.
    /// With body 10 the burst is five pairs over four 0.1 s waits; without it, three pairs over two
    /// waits. Each pair is fired in the same frame.
    /// </summary>
    IEnumerator MachineGun()
    {
        // Random.value lies in 0 to 1 inclusive and is drawn once, so the whole burst follows one
        // pattern.
        float randomNumber = Random.value; // 0.0 - 1.0 arasý
        // Same per-character body test as in Update, here for body value 10.
        if ((GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 10) ||
            (GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 10) ||
            (GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 10))
        {
            // Three bands: up to 0.3 (about 30%), above 0.3 up to 0.6 (about 30%), and above 0.6
            // (about 40%). A roll of exactly 0.3 takes this first band.
            if (randomNumber <= 0.3)
            {
                // First pattern with body: numbered points run 1, 2, 3, 4, 5, each paired with a
                // "_1" point from a different index (3_1, 1_1, 2_1, 5_1, 4_1).
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
                // WaitForSeconds uses scaled time, so changing Time.timeScale stretches or shrinks
                // the gaps between pairs.
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet4 = Instantiate(machineBullet, machineFirepoint4.transform.position, machineFirepoint4.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet4_1 = Instantiate(machineBullet, machineFirepoint5_1.transform.position, machineFirepoint5_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet5 = Instantiate(machineBullet, machineFirepoint5.transform.position, machineFirepoint5.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet5_1 = Instantiate(machineBullet, machineFirepoint4_1.transform.position, machineFirepoint4_1.transform.rotation) as MachineBulletControl;
            }
            else if (randomNumber > 0.3 && randomNumber <= 0.6)
            {
                // Second pattern with body: numbered points in the order 2, 3, 1, 5, 4, with "_1"
                // partners 3_1, 2_1, 4_1, 1_1, 5_1.
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint4_1.transform.position, machineFirepoint4_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet5 = Instantiate(machineBullet, machineFirepoint5.transform.position, machineFirepoint5.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet5_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet4 = Instantiate(machineBullet, machineFirepoint4.transform.position, machineFirepoint4.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet4_1 = Instantiate(machineBullet, machineFirepoint5_1.transform.position, machineFirepoint5_1.transform.rotation) as MachineBulletControl;
            }
            else
            {
                // Third pattern with body: numbered points 3, 2, 1, 4, 5, paired with 4_1, 1_1,
                // 2_1, 3_1 and finally 5_1.
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint4_1.transform.position, machineFirepoint4_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet4 = Instantiate(machineBullet, machineFirepoint4.transform.position, machineFirepoint4.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet4_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet5 = Instantiate(machineBullet, machineFirepoint5.transform.position, machineFirepoint5.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet5_1 = Instantiate(machineBullet, machineFirepoint5_1.transform.position, machineFirepoint5_1.transform.rotation) as MachineBulletControl;
            }
        }
        else  // NONE BODY
        {
            // Without body 10, only firepoints 1 to 3 and their "_1" counterparts are ever used,
            // and each burst lasts 0.2 s.
            if (randomNumber <= 0.3)
            {
                // Pairs here are 1 with 1_1, then 2 with 3_1, then 3 with 2_1.
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
            }
            else if (randomNumber > 0.3 && randomNumber <= 0.6)
            {
                // Order 2, 3, 1, paired with 1_1, 2_1 and 3_1.
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
            }
            else
            {
                // Order 3, 2, 1, paired with 2_1, 3_1 and 1_1.
                MachineBulletControl newBullet3 = Instantiate(machineBullet, machineFirepoint3.transform.position, machineFirepoint3.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet3_1 = Instantiate(machineBullet, machineFirepoint2_1.transform.position, machineFirepoint2_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet2 = Instantiate(machineBullet, machineFirepoint2.transform.position, machineFirepoint2.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet2_1 = Instantiate(machineBullet, machineFirepoint3_1.transform.position, machineFirepoint3_1.transform.rotation) as MachineBulletControl;
                yield return new WaitForSeconds(0.1f);
                MachineBulletControl newBullet1 = Instantiate(machineBullet, machineFirepoint1.transform.position, machineFirepoint1.transform.rotation) as MachineBulletControl;
                MachineBulletControl newBullet1_1 = Instantiate(machineBullet, machineFirepoint1_1.transform.position, machineFirepoint1_1.transform.rotation) as MachineBulletControl;
            }
        }
    }
}
