/*
 * Tracks a boss's health, handles its death and applies player skill effects to it. Update checks
 * for death each frame. On death, PlayExplosion records a per-boss PlayerPrefs flag, may drop a
 * skill item, spawns a death effect and adds score. Then the object is destroyed, a split boss
 * leaves two more bosses, and the kill counters rise. FixedUpdate turns the public slow, frozen
 * and toxic flags into state changes and damage over time. HurtEnemy and SlowEnemySpeed are the
 * public entry points for damage and slowing.
 */
using UnityEngine;

public class BossHealth : MonoBehaviour
{
    public float health;
    public float currentHealth;
    public GameObject EnemyDesWhiteStar;
    public int scoring;
    GameObject player;

    // Item Drop Probability
    public bool enemyItemDropProbability;
    public GameObject[] skillItems;

    //Player's Skills
    private bool slowIsActive;
    public bool slowDownIsActive;
    private float tempSpeed;
    private bool slowed;
    public bool frozenIsActive;
    private bool freezed;
    public GameObject frozenSprite;
    public bool toxicIsActive;

    private SpawnController spawnEffect;

    // Use this for initialization
    void Start()
    {
        spawnEffect = GameObject.Find("SpawnController").GetComponent<SpawnController>();
        // Health starts full, and only currentHealth is lowered by damage.
        currentHealth = health;
        player = GameObject.FindGameObjectWithTag("Player");
        slowDownIsActive = false;
        slowed = false;
        freezed = false;
        slowIsActive = false;

        if (player != null)
        {
        }
    }

    void Update()
    {
        // Death is checked every frame, so a damage source only needs to bring currentHealth to
        // zero or below.
        if (currentHealth <= 0)
        {
            PlayExplosion();
            // Destroy takes effect at the end of the frame, so the lines below still run and can
            // read this object's position and components.
            Destroy(gameObject);
            // Only the instantiated copy, whose name carries the (Clone) suffix, splits. It leaves
            // the two bosses named on its SplitBossPath, placed 1.5 units to either side.
            if (gameObject.name == "SplitBoss(Clone)")
            {
                Vector3 offsetUp = new Vector3(1.5f, 0, 0);
                Vector3 offsetdown = new Vector3(-1.5f, 0, 0);
                Instantiate(gameObject.GetComponent<SplitBossPath>().bossSecond, transform.position + offsetUp, transform.rotation);
                Instantiate(gameObject.GetComponent<SplitBossPath>().bossThird, transform.position + offsetdown, transform.rotation);
            }
            // Both counters go up by one per kill; TotalDeadEnemy is the count the collection
            // achievements read.
            PlayerPrefs.SetInt("DeadEnemy", PlayerPrefs.GetInt("DeadEnemy") + 1);
            PlayerPrefs.SetInt("TotalDeadEnemy", PlayerPrefs.GetInt("TotalDeadEnemy") + 1);
        }
    }

    void FixedUpdate()
    {
        // The lookup repeats every physics step, so the reference always points at whichever
        // object currently has the Player tag.
        player = GameObject.FindGameObjectWithTag("Player");
        // slowed only mirrors slowDownIsActive, and neither direction changes while the boss is
        // frozen.
        if (slowDownIsActive && !slowed && !frozenIsActive) // Slow Down
        {
            slowed = true;
        }
        else if (!slowDownIsActive && slowed && !frozenIsActive)
        {
            slowed = false;
        }

        // freezed remembers the last applied frozen state, so the sprite and animator change only
        // on transitions, not on every step.
        if (frozenIsActive && !freezed) //Frozen
        {
            freezed = true;
            frozenSprite.SetActive(true);
            // Only objects with exactly these three names have their child animator paused and
            // resumed.
            if (gameObject.name == "SplitBoss" || gameObject.name == "SplitBoss 1" || gameObject.name == "SplitBoss 2")
            {
                gameObject.GetComponentInChildren<Animator>().speed = 0f;
            }
        }
        else if (!frozenIsActive && freezed)
        {
            freezed = false;
            frozenSprite.SetActive(false);
            if (gameObject.name == "SplitBoss" || gameObject.name == "SplitBoss 1" || gameObject.name == "SplitBoss 2")
            {
                gameObject.GetComponentInChildren<Animator>().speed = 1f;
            }
        }

        //Toxic Clouds
        if (toxicIsActive)
        {
            // Toxic damage is per physics step; at Unity's default 50 steps per second it comes to
            // 5 health per second.
            currentHealth -= 0.1f;
        }

    }

    public void HurtEnemy(float damage)
    {
        // This only lowers health; the death handling runs in the next Update.
        currentHealth -= damage;
    }

    void PlayExplosion()
    {
        // Names are compared including the (Clone) suffix, so these flags are set only for
        // instantiated bosses.
        if (gameObject.name == "GreedyBoss(Clone)")
        {
            PlayerPrefs.SetInt("GreedyBoss", 1);
            Debug.Log("THe boss name is " + gameObject.name + "the pref number" + PlayerPrefs.GetInt("GreedyBoss"));
        }
        else if (gameObject.name == "RevengeBoss(Clone)")
        {
            PlayerPrefs.SetInt("RevengeBoss", 1);
        }
        else if (gameObject.name == "SplitBoss(Clone)")
        {
            PlayerPrefs.SetInt("SplitBoss", 1);
        }
        else if (gameObject.name == "AngryBoss(Clone)")
        {
            PlayerPrefs.SetInt("AngryBoss", 1);
        }
        else if (gameObject.name == "MachineBoss(Clone)")
        {
            PlayerPrefs.SetInt("MachineBoss", 1);
        }
        else if (gameObject.name == "CircularBoss(Clone)")
        {
            PlayerPrefs.SetInt("CircularBoss", 1);
        }
        else if (gameObject.name == "ShotMachineBoss(Clone)")
        {
            PlayerPrefs.SetInt("ShotMachineBoss", 1);
        }
        else if (gameObject.name == "DoubleFireBoss(Clone)")
        {
            PlayerPrefs.SetInt("DoubleFireBoss", 1);
        }
        else if (gameObject.name == "SlowDownBoss(Clone)")
        {
            PlayerPrefs.SetInt("SlowDownBoss", 1);
        }
        else if (gameObject.name == "UltimateBoss(Clone)")
        {
            PlayerPrefs.SetInt("UltimateBoss", 1);
        }
        // Random.value lies between 0 and 1 and is split into thirds. For example, 0.5 falls in
        // the middle band and drops skillItems[1]. skillItems needs at least three entries when
        // drops are on.
        float probability = UnityEngine.Random.value;
        if (enemyItemDropProbability)
        {
            if (probability <= 0.33)
            {
                GameObject itemClone1 = Instantiate(skillItems[0]);
                itemClone1.transform.position = transform.position;
            }
            else if (probability <= 0.66 && probability > 0.33)
            {
                GameObject itemClone2 = Instantiate(skillItems[1]);
                itemClone2.transform.position = transform.position;
            }
            else if (probability <= 1f && probability > 0.66)
            {
                GameObject itemClone3 = Instantiate(skillItems[2]);
                itemClone3.transform.position = transform.position;
            }
        }
        GameObject emDesWhiteStar = Instantiate(EnemyDesWhiteStar);
        // Score goes to whichever object FixedUpdate last found with the Player tag.
        player.GetComponent<PlayerController>().score += scoring;
        emDesWhiteStar.transform.position = transform.position;
    }

    public void SlowEnemySpeed(float rate)
    {
        // An active slow, slow-down or freeze keeps a new slow from starting. Even so, the reset
        // below is scheduled again whenever slowIsActive is already true.
        if (!slowIsActive && !slowDownIsActive && !frozenIsActive)
        {
            slowIsActive = true;
        }
        if (slowIsActive)
        {
            // The restore waits 6 seconds instead of 3 when the active character among players[0]
            // to players[2] has the value 7 in its matching Body, CH2Body or CH3Body preference.
            if ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
            {
                Invoke("NormalEnemySpeed", 6f);
            }
            else
            {
                Invoke("NormalEnemySpeed", 3f);
            }
        }
    }

    public void NormalEnemySpeed()
    {
        // Both branches clear slowIsActive, so the reset happens whatever the other effects are.
        if (!slowDownIsActive && !frozenIsActive)
        {
            slowIsActive = false;
        }
        else
        {
            slowIsActive = false;
        }
    }
}
