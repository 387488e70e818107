/*
 * Drives a 2D player character. Update reads stick and button input into moveVelocity, and
 * FixedUpdate writes it to the Rigidbody2D. The class also runs dash bursts, firing with
 * per-weapon ammo counters, and status effects (toxic drain, freeze, slow) that begin in Update
 * and end in timed coroutines. Speed and health sit in per-character arrays indexed by
 * currentCharacterNumber, which Awake sets from PlayerPrefs according to which entry of players is
 * active, so Awake must run before anything indexes them. PlayerPrefs also carries state shared
 * with other scripts: equipped head and firearm values, panel and pause flags, score and protein.
 * Death deactivates the GameObject, and OnEnable clears the dead flag when it is reactivated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Index into speed, startingHealth and currentHealth. If no entry of players is active in
    /// Awake, it keeps its Inspector value.
    /// </summary>
    public int currentCharacterNumber;
    public Rigidbody2D rigidBody;
    public float[] speed;
    /// <summary>
    /// Normal speed that is written back into speed[currentCharacterNumber] when slow, freeze or
    /// reincarnation ends. It is never derived from speed here.
    /// </summary>
    public float tempSpeed;

    public Vector2 moveInput;
    public Vector2 moveVelocity;
    public Quaternion rotation = Quaternion.identity;
    /// <summary>
    /// prevPos is the last sampled position and dir the movement since then; CharacterDirection
    /// turns dir into a facing angle.
    /// </summary>
    Vector3 prevPos, dir;
    float angle;

    public int count; //protein amount
    public static int countAfterLife;
    public Text countText;

    public PlayerFire theFire;

    /// <summary>
    /// Loaded from the "TempProtein" key in Awake and copied into count.
    /// </summary>
    public int proteinMagazine;
    public bool firing;

    /// <summary>
    /// Ammo per weapon. TriggerFire decrements the counter that matches the "Head" value; when that
    /// counter is 0 it clears "Firearm" and "Head" instead of firing.
    /// </summary>
    public int aimingMagazine;
    public int trishootMagazine;
    public int frontEndFireMagazine;
    public int explodeFireMagazine;
    public int laserFireMagazine;
    public int slowFireMagazine;
    public int thunderFireMagazine;
    public int machineFireMagazine;

    public AudioSource dashSound;
    public AudioSource itemSound;
    public AudioSource deadSound;

    public GameObject playerGetHitDestroy;
    public Animator playerAnime;
    public int explodeFire = Animator.StringToHash("PlayerExplodeShoot");

    public bool dash;
    public float dashTimer;
    public GameObject dashParticle;
    public GameObject dashSmoke;
    public bool dashSmokeIsActive;
    public float dashCoolDown = 5f;
    /// <summary>
    /// Guard so that only one AimingFire cycle runs at a time while H is held.
    /// </summary>
    bool aimingShoot;

    public Image dashImageCooldown;
    public Image fireImageCooldown;
    public float fireCoolDown = 0.5f;
    /// <summary>
    /// Set by TriggerDashing and cleared at the end of the next Dashing call. In that call the
    /// end-of-dash branch is skipped, even if one long frame has already taken dashTimer to zero.
    /// </summary>
    bool dashIsCooling;
    bool fireIsCooling;

    public GameObject[] skill;
    public Image[] skillImages;
    public int skillNumber;
    /// <summary>
    /// Gate for TriggerSkill; it is consumed on use, whether or not skillNumber matches a slot.
    /// </summary>
    public bool skillIsObtained;
    public Image skillCoverImage;
    bool skillIsTriggered;

    public int score;
    bool slidingActivated;
    bool slideIsEnded;
    Vector2 vector0to90;
    float tempAngle;

    /// <summary>
    /// Set when SecondLife starts. Together with reincarnated, it decides whether a later hit that
    /// brings health to zero is fatal.
    /// </summary>
    public bool secondLIfe;
    bool reincarnated;
    public GameObject body11Explode;
    /// <summary>
    /// Holds tempSpeed while SecondLife runs with speed at 0; it is restored when the coroutine
    /// finishes.
    /// </summary>
    float reincarnateSpeed;

    public bool slowIsActive;
    bool slowed;

    public VirtualJoystick joystick;

    public bool toxicIsActive;
    /// <summary>
    /// Handle of the running Detoxic coroutine, or null, so that each poisoning starts only one
    /// 7-second timer.
    /// </summary>
    private Coroutine detoxicRoutine;
    public GameObject toxicEffect;
    public GameObject frozenSprite;
    public bool frozenIsActive;
    /// <summary>
    /// Marks that the one-time freeze setup in Update has already run for the current freeze.
    /// </summary>
    bool freezed;
    /// <summary>
    /// Which of the three attack sprites (0 to 2) is shown, kept so PlayerAttackingAnimation hides
    /// the same one.
    /// </summary>
    int randomSpriteNum;
    bool attackingAnimeIsActive;

    public float[] startingHealth;
    public Slider m_Slider;
    public Image m_FillImage;
    public float[] currentHealth;
    /// <summary>
    /// Stops TakeDamage from calling OnDeath a second time.
    /// </summary>
    private bool m_Dead;
    private float tempCurrentHealth;
    
    public Image damageImage;
    private float flashSpeed = 10f;
    /// <summary>
    /// Red at alpha 25/255 (about 0.1), set on damageImage in the frame a hit lands and then faded.
    /// </summary>
    public Color flashColor = new Color(1f, 0, 0, 25f / 255f);
    /// <summary>
    /// Set by TakeDamage and cleared after every Update, so the full flash colour lasts one frame.
    /// </summary>
    private bool damaged;
    public GameObject[] players;

    //MaxPprotein update
    private int maxProtein;

    /// <summary>
    /// Chooses which PlayerPrefs key holds the character index by checking players[0], [1] and [2]
    /// in order, then resets runtime flags.
    /// </summary>
    private void Awake()
    {
        if (GetComponent<PlayerController>().players[0].activeSelf)
        {
            currentCharacterNumber = PlayerPrefs.GetInt("Body");
        }
        else if (GetComponent<PlayerController>().players[1].activeSelf)
        {
            currentCharacterNumber = PlayerPrefs.GetInt("CH2Body");
        }
        else if (GetComponent<PlayerController>().players[2].activeSelf)
        {
            currentCharacterNumber = PlayerPrefs.GetInt("CH3Body");
        }

        rigidBody = GetComponent<Rigidbody2D>();
        prevPos = transform.position;
        proteinMagazine = PlayerPrefs.GetInt("TempProtein"); //saved temporary protein
        SetCountText();
        count = proteinMagazine;
        // Best protein value so far; Update raises it to match count and writes it back under
        // "MaxProtein".
        maxProtein = PlayerPrefs.GetInt("MaxProtein");
        countText.text = count.ToString();
        firing = false;
        dash = false;
        dashTimer = 0;
        dashIsCooling = false;
        skillIsObtained = false;
        playerAnime = GetComponent<Animator>();
        slidingActivated = false;
        slideIsEnded = true;
        secondLIfe = false;
        reincarnated = false;
        toxicIsActive = false;
        toxicEffect.SetActive(false);
        frozenIsActive = false; freezed = false;
        slowed = false; slowIsActive = false;
        attackingAnimeIsActive = false;
        // Head and firearm keys are zeroed on every load, so TriggerFire takes its plain-fire
        // branch until something sets "Firearm" to 1.
        PlayerPrefs.SetInt("Head", 0);
        PlayerPrefs.SetInt("CH2Head", 0);
        PlayerPrefs.SetInt("CH3Head", 0);
        PlayerPrefs.SetInt("Firearm", 0);
    }

    public void SetCountText()
    {
        countText.text = count.ToString();
    }

    private void Update()
    {
        if (!frozenIsActive)
        {
            //Horizontal
            moveInput = new Vector3(ControlFreak2.CF2Input.GetAxis("Horizontal"), ControlFreak2.CF2Input.GetAxis("Vertical"), 0f);
            // Example: axes (1, 0.5) with speed 4 give a velocity of (4, 2). The third component
            // is dropped when the value is stored in a Vector2.
            moveVelocity = moveInput * speed[currentCharacterNumber];
        }

        if (damaged) 
        {
            damageImage.color = flashColor;
        }
        else
        {
            // Fades toward clear by a fraction of flashSpeed × deltaTime; at 60 fps that is about
            // 1/6 of the remaining distance per frame.
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        damaged = false;

        // Dashing runs before the E check, so a dash triggered in this frame starts moving in the
        // next one.
        Dashing();
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.E))
        {
            if (!frozenIsActive)
            {
                TriggerDashing();
            }
        }

        // If the stored best is above count (and under 999999), it is saved. Once count reaches
        // it, it follows count and is saved only on a later frame when count has dropped. Example:
        // best 50, count 60 sets it to 60; when count falls to 40, 60 is written.
        if (maxProtein > count && maxProtein < 999999)
        {
            PlayerPrefs.SetInt("MaxProtein", maxProtein);
        }
        else if (maxProtein <= count)
        {
            maxProtein = count;
        }
        
        //Character moving direction:
        AimingMovement();

        if (!frozenIsActive)
        {
            if (ControlFreak2.CF2Input.GetMouseButtonDown(0)) //fire
            {
                // While skill[0] is active, clicks neither close panels nor fire.
                if (!skill[0].activeSelf)
                {
                    // If a panel is open, the click closes the first panel found and clears the
                    // flag instead of firing.
                    if (PlayerPrefs.GetInt("PanelIsOpened") == 1)
                    {
                        GameObject basse = GameObject.Find("BaseButtonsPanel(Clone)");
                        GameObject teamHouse = GameObject.Find("TeamHouseButtonsPanel(Clone)");
                        GameObject teamPlayer = GameObject.Find("TeamPlayerButtonsPanel(Clone)");

                        if (basse != null)
                        {
                            basse.GetComponent<BasePanelButton>().CloseClicked();
                        }
                        else if (teamHouse != null)
                        {
                            teamHouse.GetComponent<TeamHouseButton>().CloseClicked();
                        }
                        else if (teamPlayer != null)
                        {
                            teamPlayer.GetComponent<TeamPlayerButton>().CloseClicked();
                        }

                        PlayerPrefs.SetInt("PanelIsOpened", 0);
                    }
                    else
                    {
                        // When any of the three Head keys holds 9, firing is allowed only while
                        // PlayerFire's boomerangIsShooted is false.
                        if (PlayerPrefs.GetInt("Head") != 9 && PlayerPrefs.GetInt("CH2Head") != 9 && PlayerPrefs.GetInt("CH3Head") != 9)
                        {
                            TriggerFire();
                        }
                        else if (!gameObject.GetComponent<PlayerFire>().boomerangIsShooted)
                        {
                            TriggerFire();
                        }
                    }
                }

                // Hides all three attack sprites, shows a random one (Random.Range with ints
                // excludes 3) and hides it 0.2 s later. The flag prevents overlapping flashes.
                if (!attackingAnimeIsActive)
                {
                    attackingAnimeIsActive = true;

                    GetComponent<PlayerAttackingEffect>().attackSprite[0].SetActive(false);
                    GetComponent<PlayerAttackingEffect>().attackSprite[1].SetActive(false);
                    GetComponent<PlayerAttackingEffect>().attackSprite[2].SetActive(false);
                    randomSpriteNum = Random.Range(0, 3);
                    GetComponent<PlayerAttackingEffect>().attackSprite[randomSpriteNum].SetActive(true);
                    StartCoroutine(PlayerAttackingAnimation());
                }

            }

            // Runs on every unfrozen frame and undoes the zero animator speed that the freeze
            // setup applies.
            Component[] animator = gameObject.GetComponentsInChildren(typeof(Animator));
            foreach (Animator a in animator)
            {
                a.speed = 1f;
            }
        }

        // Releasing the button stops firing even while frozen.
        if (ControlFreak2.CF2Input.GetMouseButtonUp(0)) //Cease fire!
        {
            theFire.isFiring = false;
        }

        //LOGIC!
        if (toxicIsActive)
        {
            // Drains one health point per frame, so the loss depends on frame rate: at 60 fps the
            // 7-second poisoning removes about 420.
            toxicEffect.SetActive(true);

            if (PlayerPrefs.GetInt("GameIsPaused") == 1)
            {
                // Leaves the whole of Update, so the freeze and slow handling below waits until
                // the game is unpaused.
                return;
            }

            currentHealth[currentCharacterNumber]--;
            if (currentHealth[currentCharacterNumber] <= 0)
            {
                // A zero-damage call sends death through TakeDamage's normal checks, including the
                // second-life path.
                TakeDamage(0f);
            }
            if (detoxicRoutine == null)
            {
                detoxicRoutine = StartCoroutine(Detoxic());
            }
        }

        // One-time freeze setup: zero speed and velocity, stop child animators, hide skill[0],
        // show the frozen sprite, and schedule DefrostProcedure for 3 s later.
        if (frozenIsActive && !freezed)
        {
            speed[currentCharacterNumber] = 0;
            freezed = true;

            Component[] animator = gameObject.GetComponentsInChildren(typeof(Animator));
            foreach (Animator a in animator)
            {
                a.speed = 0f;
            }

            skill[0].SetActive(false);
            frozenSprite.SetActive(true);
            dashParticle.SetActive(false);
            rigidBody.freezeRotation = true;
            moveInput = new Vector3(0f, 0f, 0f);
            moveVelocity = moveInput * 0;
            rigidBody.velocity = moveVelocity;
            StartCoroutine(DefrostProcedure());
        }

        if (slowIsActive && !slowed && !frozenIsActive)
        {
            // Halves speed once per slow (for example 4 becomes 2). The restore copies tempSpeed
            // rather than doubling.
            speed[currentCharacterNumber] = speed[currentCharacterNumber] * 0.5f;
            slowed = true;
        }
        else if (!slowIsActive && slowed && !frozenIsActive)
        {
            speed[currentCharacterNumber] = tempSpeed;
            slowed = false;
        }
    }

    /// <summary>
    /// Physics step: applies moveVelocity unless frozen, refreshes the slider and text, and saves
    /// score on every step.
    /// </summary>
    void FixedUpdate()
    {
        if (!frozenIsActive)
        {
            rigidBody.velocity = moveVelocity;
        }

        SetHealthUI();
        SetCountText();
        PlayerPrefs.SetInt("Score", score);
    }

    public void PlayerGetHits()
    {
        // Spawns the hit effect prefab at the player's position and rotation.
        Instantiate(playerGetHitDestroy, transform.position, transform.rotation);
    }

    /// <summary>
    /// Also runs when a dead player is reactivated. Coroutines stop when the object is disabled, so
    /// detoxicRoutine is cleared to let a new Detoxic start. Health is not refilled here.
    /// </summary>
    public void OnEnable() //made to resurecet the player
    {
        m_Dead = false;
        detoxicRoutine = null;
        SetHealthUI();
    }

    /// <summary>
    /// Subtracts amount and updates the slider. At zero or below, a character whose Body key is not
    /// 11 dies. One with 11 first starts SecondLife at speed 0, and dies only on a later
    /// zero-health hit after reincarnated is set.
    /// </summary>
    public void TakeDamage(float amount)
    {
        damaged = true;

        currentHealth[currentCharacterNumber] -= amount;

        SetHealthUI();

        if (currentHealth[currentCharacterNumber] <= 0 && !m_Dead)
        {
            // && binds tighter than ||, so each clause tests one character being active together
            // with its own Body key.
            if (players[0].activeSelf && PlayerPrefs.GetInt("Body") != 11 || players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 11 || 
                players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 11)
            {
                OnDeath();
            }
            else if (players[0].activeSelf && PlayerPrefs.GetInt("Body") == 11 || players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 11 ||
                players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 11)
            {
                if (!secondLIfe)
                {
                    StartCoroutine(SecondLife());

                    reincarnateSpeed = tempSpeed;
                    speed[currentCharacterNumber] = 0;
                }
                else
                {
                    // While SecondLife is still waiting, reincarnated is false, so hits in that
                    // second lower health without killing.
                    if (secondLIfe && reincarnated)
                    {
                        OnDeath();
                    }
                }
            }
        }
    }

    public void SetHealthUI()
    {
        m_Slider.value = currentHealth[currentCharacterNumber];
    }

    public void OnDeath() //our traveler died
    {
        // m_Dead is set before deactivation so that no further TakeDamage call reaches OnDeath.
        m_Dead = true;
        gameObject.SetActive(false);
        deadSound.Play();
    }

    /// <summary>
    /// With "Firearm" not 1, it simply fires. With 1, the active character's Wing key picks a
    /// branch and the "Head" value picks a magazine. Head values without a case (such as 6) fire
    /// nothing while "Firearm" is 1.
    /// </summary>
    public void TriggerFire()
    {
        if (PlayerPrefs.GetInt("Firearm") == 1)
        {
            if (players[0].activeSelf && PlayerPrefs.GetInt("Wing") == 11 || players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") == 11 ||
                players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") == 11)
            {
                // About a 30% chance to fire without spending any magazine; for example, a roll of
                // 0.25 fires for free.
                if (Random.value <= 0.3)
                {
                    theFire.isFiring = true;
                }
                else if (PlayerPrefs.GetInt("Head") == 1)
                {
                    if (aimingMagazine > 0)
                    {
                        aimingMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 2)
                {
                    if (trishootMagazine > 0)
                    {
                        trishootMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 3)
                {
                    if (laserFireMagazine > 0)
                    {
                        laserFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 4)
                {
                    if (frontEndFireMagazine > 0)
                    {
                        frontEndFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 5)
                {
                    if (explodeFireMagazine > 0)
                    {
                        explodeFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 7)
                {
                    if (slowFireMagazine > 0)
                    {
                        slowFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 8)
                {
                    if (thunderFireMagazine > 0)
                    {
                        thunderFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 10)
                {
                    if (machineFireMagazine > 0)
                    {
                        machineFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
            }
            else if (players[0].activeSelf && PlayerPrefs.GetInt("Wing") != 11 || players[1].activeSelf && PlayerPrefs.GetInt("CH2Wing") != 11 ||
                players[2].activeSelf && PlayerPrefs.GetInt("CH3Wing") != 11)
            {
                if (PlayerPrefs.GetInt("Head") == 1)
                {
                    if (aimingMagazine > 0)
                    {
                        aimingMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 2)
                {
                    if (trishootMagazine > 0)
                    {
                        trishootMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 3)
                {
                    if (laserFireMagazine > 0)
                    {
                        laserFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 4)
                {
                    if (frontEndFireMagazine > 0)
                    {
                        frontEndFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 5)
                {
                    if (explodeFireMagazine > 0)
                    {
                        explodeFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 7)
                {
                    if (slowFireMagazine > 0)
                    {
                        slowFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 8)
                {
                    if (thunderFireMagazine > 0)
                    {
                        thunderFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
                else if (PlayerPrefs.GetInt("Head") == 10)
                {
                    if (machineFireMagazine > 0)
                    {
                        machineFireMagazine--;
                        theFire.isFiring = true;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Firearm", 0);
                        PlayerPrefs.SetInt("Head", 0);
                    }
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 1)
            {
                if (aimingMagazine > 0)
                {
                    aimingMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 2)
            {
                if (trishootMagazine > 0)
                {
                    trishootMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 3)
            {
                if (laserFireMagazine > 0)
                {
                    laserFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 4)
            {
                if (frontEndFireMagazine > 0)
                {
                    frontEndFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 5)
            {
                if (explodeFireMagazine > 0)
                {
                    explodeFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 7)
            {
                if (slowFireMagazine > 0)
                {
                    slowFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 8)
            {
                if (thunderFireMagazine > 0)
                {
                    thunderFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
            else if (PlayerPrefs.GetInt("Head") == 10)
            {
                if (machineFireMagazine > 0)
                {
                    machineFireMagazine--;
                    theFire.isFiring = true;
                }
                else
                {
                    PlayerPrefs.SetInt("Firearm", 0);
                    PlayerPrefs.SetInt("Head", 0);
                }
            }
        }
        else
        {
            theFire.isFiring = true;
        }
    }

    /// <summary>
    /// Starts a 0.35-second dash unless one is already running. dash stays true until Dashing's end
    /// branch clears it.
    /// </summary>
    public void TriggerDashing()
    {
        if (!dash)
        {
            dashTimer = 0.35f;
            dash = true;
            dashSound.Play();
            dashIsCooling = true;
        }
    }

    /// <summary>
    /// During a dash it re-reads input at 2.5× speed (speed 4 gives 10) and spawns the smoke once.
    /// Once the timer has run out and the cooling frame has passed, it restores normal velocity.
    /// While frozen, neither branch runs, so a dash cannot end until defrost.
    /// </summary>
    public void Dashing()
    {
        if (dashTimer > 0 && dash)
        {
            if (!frozenIsActive)
            {
                moveInput = new Vector3(ControlFreak2.CF2Input.GetAxis("Horizontal"), ControlFreak2.CF2Input.GetAxis("Vertical"), 0f);
                moveVelocity = moveInput * speed[currentCharacterNumber] * 2.5f;
                // At 60 fps the 0.35 s timer lasts about 21 frames.
                dashTimer -= Time.deltaTime;
                dashParticle.SetActive(true);
                if (!dashSmokeIsActive)
                {
                    dashSmokeIsActive = true;
                    Instantiate(dashSmoke, dashParticle.transform.position, dashParticle.transform.rotation);
                }
            }
        }

        if (dashTimer <= 0 && !dashIsCooling)
        {
            if (!frozenIsActive)
            {
                dash = false;
                moveVelocity = moveInput * speed[currentCharacterNumber];
                dashParticle.SetActive(false); //ParticleModel
                dashSmokeIsActive = false;
            }
        }

        if (dashIsCooling)
        {
            dashIsCooling = false;
        }
    }

    /// <summary>
    /// Only the slot equal to skillNumber acts. Slot 1 spawns at the prefab's own pose, slots 3 to
    /// 5 spawn at the player, and any other slot activates the existing object. A skillNumber
    /// outside the array consumes the skill and does nothing.
    /// </summary>
    public void TriggerSkill()
    {
        if (skillIsObtained)
        {
            skillIsObtained = false;
            for (int i = 0; i < skill.Length; i++)
            {
                if (i == skillNumber)
                {
                    if (i == 1)
                    {
                        Instantiate(skill[i]); //Castle
                    }
                    else if (i == 3)
                    {
                        Instantiate(skill[i], transform.position, transform.rotation); //Bomb
                    }
                    else if (i == 4) //Dice alien
                    {
                        Instantiate(skill[i], transform.position, transform.rotation);
                    }
                    else if (i == 5) //Lovebug
                    {
                        Instantiate(skill[i], transform.position, transform.rotation);
                    }
                    else
                    {
                        skill[skillNumber].SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holding H records movement without turning the character and starts an AimingFire cycle each
    /// frame; the aimingShoot guard limits this to one cycle at a time. Otherwise the character
    /// faces its movement.
    /// </summary>
    private void AimingMovement()
    {
        if (ControlFreak2.CF2Input.GetKey(KeyCode.H))
        {
            if (!frozenIsActive)
            {
                Vector2 vel = rigidBody.velocity;

                if (Mathf.Abs(vel.x) > 0 || Mathf.Abs(rigidBody.velocity.y) > 0)
                {
                    if (prevPos != transform.position)
                    {
                        dir = transform.position - prevPos; 
                        prevPos = transform.position;
                    }
                }

                if (!skill[0].activeSelf)
                {
                    StartCoroutine(AimingFire());
                }
            }
        }
        else
        {
            CharacterDirection();
        }
    }

    private void CharacterDirection()
    {
        Vector2 vel = rigidBody.velocity;
        if (Mathf.Abs(vel.x) > 0 || Mathf.Abs(rigidBody.velocity.y) > 0)
        {
            if (prevPos != transform.position)
            {
                dir = transform.position - prevPos;
                // Example: dir (0, 1) gives 90°, turning the sprite's +x axis to point up the
                // screen.
                angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                prevPos = transform.position;
            }
        }
    }

    /// <summary>
    /// secondLIfe is set first so that TakeDamage cannot start this twice. After one second it
    /// spawns the explosion, refills health to startingHealth, and restores the speed saved in
    /// reincarnateSpeed.
    /// </summary>
    private IEnumerator SecondLife()
    {
        secondLIfe = true;

        GameObject body11Sprite = GameObject.Find("Body11ReincarnatationEffect");
        body11Sprite.GetComponent<SpriteRenderer>().enabled = true;

        yield return new WaitForSeconds(1f);
        Instantiate(body11Explode, transform.position, transform.rotation);
        body11Sprite.GetComponent<SpriteRenderer>().enabled = false;

        currentHealth[currentCharacterNumber] = startingHealth[currentCharacterNumber];
        reincarnated = true;
        speed[currentCharacterNumber] = reincarnateSpeed;
    }

    /// <summary>
    /// One cycle fires, stops after 0.1 s and re-arms after another 0.1 s, so holding H gives at
    /// most five shots per second. Each shot goes through TriggerFire and may spend ammo.
    /// </summary>
    private IEnumerator AimingFire()
    {
        if (!aimingShoot)
        {
            aimingShoot = true;
            TriggerFire();
            yield return new WaitForSeconds(.1f);
            theFire.isFiring = false;
            yield return new WaitForSeconds(.1f);
            aimingShoot = false;
        }
        
    }

    public void SlowPlayer()
    {
        StartCoroutine(SlowDownEffectFinished());
    }

    /// <summary>
    /// The halving happens in Update while slowIsActive is set; this only ends the slow after 3 s.
    /// </summary>
    private IEnumerator SlowDownEffectFinished()
    {
        yield return new WaitForSeconds(3f);
        speed[currentCharacterNumber] = tempSpeed;
        slowIsActive = false;
    }

    /// <summary>
    /// Ends poisoning 7 s after it began and frees detoxicRoutine for the next one.
    /// </summary>
    private IEnumerator Detoxic()
    {
        yield return new WaitForSeconds(7f);
        toxicIsActive = false;
        toxicEffect.SetActive(false);
        detoxicRoutine = null;
    }

    public void Defrost()
    {
        StartCoroutine(DefrostProcedure());
    }

    /// <summary>
    /// Undoes every part of the freeze setup after 3 s, including resetting speed to tempSpeed.
    /// </summary>
    private IEnumerator DefrostProcedure()
    {
        yield return new WaitForSeconds(3f);
        frozenIsActive = false;
        freezed = false;
        speed[currentCharacterNumber] = tempSpeed;
        freezed = false;

        Component[] animator = gameObject.GetComponentsInChildren(typeof(Animator));
        foreach (Animator a in animator)
        {
            a.speed = 1f;
        }

        rigidBody.freezeRotation = false;
        frozenSprite.SetActive(false);
    }

    private IEnumerator PlayerAttackingAnimation()
    {
        yield return new WaitForSeconds(0.2f);
        GetComponent<PlayerAttackingEffect>().attackSprite[randomSpriteNum].SetActive(false);
        attackingAnimeIsActive = false;
    }
}
