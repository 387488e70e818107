/*
 * Drives the panel from which the player summons allied units. Each public ArmyN method spawns an
 * object two units above the player and calls SpawnPortalArmy on it with one unit prefab. Start
 * locates the shared ArmySpawnControl holder and the money controller by object name and sets the
 * sliders of units 11 to 16 from that controller's delays, while FixedUpdate keeps the player
 * reference current for the spawn methods. Units 1 to 9 clone the spawn holder itself, units 10 to
 * 16 clone the portal prefab, and units 9 to 16 also raise the salary by one percent of the unit's
 * cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamPlayerButton : MonoBehaviour
{
    /// <summary>
    /// Animator on the panel itself; its CloseClicked bool is cleared in Start and set by
    /// CloseClicked.
    /// </summary>
    Animator teamHouseAnimator;
    /// <summary>
    /// Public, but Start overwrites it with the object named ArmySpawnPoints&amp;Controller, which
    /// must carry ArmySpawnControl. The spawn methods both clone it and call the ArmyNButtonClicked
    /// methods on the original.
    /// </summary>
    public GameObject armySpawnPoints;
    /// <summary>
    /// Prefab cloned by units 10 to 16; because SpawnPortalArmy is called on the clone, it must
    /// also carry an ArmySpawnControl.
    /// </summary>
    public GameObject portal;
    /// <summary>
    /// Refreshed every physics step; it is null when no object is tagged Player, and every spawn
    /// method dereferences it.
    /// </summary>
    GameObject player;

    /// <summary>
    /// Also overwritten in Start with the component found on the object named
    /// MonetarySystemController.
    /// </summary>
    public MonetarySystemController moneySystem;

    //Buttons
    public Button army1Button, army2Button, army3Button, army4Button, army5Button, army6Button;
    public Button army7Button, army8Button, army9Button;
    public Button army10Button, army11Button, army12Button, army13Button, army14Button, army15Button, army16Button;

    //Sliders
    public Slider army1Slider, army2Slider, army3Slider, army4Slider, army5Slider, army6Slider;
    public Slider army7Slider, army8Slider, army9Slider;
    public Slider army10Slider, army11Slider, army12Slider, army13Slider, army14Slider, army15Slider, army16Slider;

    //Army group
    public GameObject army1_origin, army2_normal, army3_strong, army4_hpMax, army5_rage, army6_hpFireRate;
    public GameObject army7_frozen, army8_toxic, army9_spawn;
    public GameObject army10_delayFireRate, army11_attackIncrease, army12_fireRateIncrease, army13_maxHPAttack;
    public GameObject army14_currentHPAttack, army15_slowDown, army16_suicide;

    //Texts
    public Text army11CostText, army12CostText, army13CostText, army14CostText, army15CostText, army16CostText;

    // Start is called before the first frame update
    void Start()
    {
        // Stored as 1 when the panel starts; nothing in this class sets it back.
        PlayerPrefs.SetInt("PanelIsOpened", 1);
        teamHouseAnimator = GetComponent<Animator>();
        // Starts from false so the close transition waits for CloseClicked.
        teamHouseAnimator.SetBool("CloseClicked", false);
        armySpawnPoints = GameObject.Find("ArmySpawnPoints&Controller");
        moneySystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

        // Only units 11 to 16 get slider ranges here, each taken from the matching armyNDelay of
        // the found controller. Disabling the Slider component stops it from responding to input.
        // Sliders 1 to 10 keep their scene values.
        army11Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army11Delay;
        army11Slider.enabled = false;
        army12Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army12Delay;
        army12Slider.enabled = false;
        army13Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army13Delay;
        army13Slider.enabled = false;
        army14Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army14Delay;
        army14Slider.enabled = false;
        army15Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army15Delay;
        army15Slider.enabled = false;
        army16Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army16Delay;
        army16Slider.enabled = false;
    }

    void FixedUpdate()
    {
        // Searched on every physics step rather than once, so a replaced player object is picked
        // up; a spawn click uses whatever the last FixedUpdate found.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    public void CloseClicked()
    {
        // Only sets the Animator flag and does not remove the panel; DestroyPanel does that when
        // it is called.
        teamHouseAnimator.SetBool("CloseClicked", true);
    }

    public void DestroyPanel()
    {
        Destroy(this.gameObject);
    }

    public void Army1OriginInstantiate()
    {
        // Subtracting (0, -2, 0) adds 2 on y: a player at (3, 0, 5) gets a clone at (3, 2, 5) with
        // the player's rotation. The whole spawn holder is cloned, and the clone then runs
        // SpawnPortalArmy with this unit's prefab and 5 as the second argument.
        GameObject Army1Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        // For units 1 to 3 the click is reported to the original after cloning, so the clone is
        // copied from the holder before Army1ButtonClicked runs.
        armySpawnPoints.GetComponent <ArmySpawnControl>().Army1ButtonClicked();
        Army1Instance.GetComponent <ArmySpawnControl>().SpawnPortalArmy(army1_origin, 5);
    }

    public void Army2NormalInstantiate()
    {
        GameObject Army2Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army2ButtonClicked();
        Army2Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army2_normal, 3);
    }

    public void Army3StrongInstantiate()
    {
        GameObject Army3Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army3ButtonClicked();
        Army3Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army3_strong, 3);
    }

    public void Army4hpMaxInstantiate()
    {
        // From unit 4 to unit 9 the click is reported first, so the clone is copied from the
        // holder after ArmyNButtonClicked has run.
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army4ButtonClicked();
        GameObject Army4Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army4Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army4_hpMax, 3);
    }

    public void Army5RageInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army5ButtonClicked();
        GameObject Army5Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army5Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army5_rage, 3);
    }

    public void Army6HPFireRateInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army6ButtonClicked();
        GameObject Army6Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army6Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army6_hpFireRate, 3);
    }

    public void Army7FrozenInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army7ButtonClicked();
        GameObject Army7Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        // Units 7 to 9 pass 1 as the second argument, units 2 to 6 and 10 to 14 pass 3, and units
        // 1, 15 and 16 pass 5.
        Army7Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army7_frozen, 1);
    }

    public void Army8ToxicInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army8ButtonClicked();
        GameObject Army8Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army8Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army8_toxic, 1);
    }

    public void Army9SpawnInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army9ButtonClicked();
        GameObject Army9Instance = Instantiate(armySpawnPoints, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army9Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army9_spawn, 1);
        // Salary grows by one percent of the cost read from the original holder, truncated toward
        // zero by the int cast. A cost of 2550 gives 25.5 and adds 25, and any cost under 100 adds
        // nothing. Each click adds again.
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army9Cost * 0.01f);
    }
    
    public void Army10DelayFireRateInstantiate()
    {
        // Units 10 to 16 clone portal instead of the spawn holder, at the same two-unit offset;
        // ArmyNButtonClicked still goes to the original holder, so the order of cloning and
        // reporting does not affect the clone.
        GameObject Army10Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army10ButtonClicked();
        Army10Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army10_delayFireRate, 3);
        // The cost is read from the holder rather than from the portal clone, after the spawn call
        // has been made.
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army10Cost * 0.01f);
    }
    
    public void Army11AttackIncreaseInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army11ButtonClicked();
        GameObject Army11Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army11Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army11_attackIncrease, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army11Cost * 0.01f);
    }

    public void Army12FireRateIncreaseInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army12ButtonClicked();
        GameObject Army12Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army12Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army12_fireRateIncrease, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army12Cost * 0.01f);
    }
    
    public void Army13MaxHPAttackInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army13ButtonClicked();
        GameObject Army13Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army13Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army13_maxHPAttack, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army13Cost * 0.01f);
    }

    public void Army14CurrentHPAttackInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army14ButtonClicked();
        GameObject Army14Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army14Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army14_currentHPAttack, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army14Cost * 0.01f);
    }

    public void Army15SlowDownInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army15ButtonClicked();
        GameObject Army15Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army15Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army15_slowDown, 5);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army15Cost * 0.01f);
    }

    public void Army16SuicideInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army16ButtonClicked();
        GameObject Army16Instance = Instantiate(portal, player.transform.position - new Vector3(0f, -2f, 0f), player.transform.rotation);
        Army16Instance.GetComponent<ArmySpawnControl>().SpawnPortalArmy(army16_suicide, 5);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army16Cost * 0.01f);
    }
}
