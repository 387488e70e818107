/*
 * Runs the team house panel, which spawns army units and raises income. Start marks the panel open
 * in PlayerPrefs, finds the spawn controller and money controller by object name, and sizes the
 * first ten army sliders from the controller's delays. Each ArmyN...Instantiate method notifies
 * ArmySpawnControl, has it spawn that army's prefab, and then adds one percent of the army's cost
 * to the money system's salary. CloseClicked sets the animator's close flag, and DestroyPanel
 * removes the panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamHouseButton : MonoBehaviour
{
    /// <summary>
    /// Fetched from this object in Start, so CloseClicked only works after Start has run.
    /// </summary>
    Animator teamHouseAnimator;
    /// <summary>
    /// Public, but Start overwrites it with the result of a lookup by name, so any Inspector
    /// reference is replaced. The lookup needs an active object named
    /// ArmySpawnPoints&amp;Controller that carries ArmySpawnControl.
    /// </summary>
    public GameObject armySpawnPoints;
    public MonetarySystemController moneySystem;

    /// <summary>
    /// Sixteen buttons, sliders and prefabs, numbered to match the sixteen spawn methods; Start
    /// sets up only the first ten sliders.
    /// </summary>
    public Button army1Button, army2Button, army3Button, army4Button, army5Button, army6Button, army7Button, army8Button,
        army9Button, army10Button, army11Button, army12Button, army13Button, army14Button, army15Button, army16Button;
    public Slider army1Slider, army2Slider, army3Slider, army4Slider, army5Slider, army6Slider, army7Slider, army8Slider,
        army9Slider, army10Slider, army11Slider, army12Slider, army13Slider, army14Slider, army15Slider, army16Slider;
    /// <summary>
    /// The prefabs passed to SpawnArmy, one for each army method.
    /// </summary>
    public GameObject army1_origin, army2_normal, army3_strong, army4_hpMax, army5_rage, army6_hpFireRate, army7_frozen, army8_toxic,
        army9_spawn, army10_delayFireRate, army11_attackIncrease, army12_fireRateIncrease, army13_maxHPAttack, army14_currentHPAttack,
        army15_slowDown, army16_suicide;
    public Text army1CostText, army2CostText, army3CostText, army4CostText, army5CostText, army6CostText, army7CostText, army8CostText,
        army9CostText, army10CostText;

    void Start()
    {
        PlayerPrefs.SetInt("PanelIsOpened", 1);
        
        teamHouseAnimator = GetComponent<Animator>();
        armySpawnPoints = GameObject.Find("ArmySpawnPoints&Controller");
        // Starts with CloseClicked false; the CloseClicked method is the only code here that sets
        // it to true.
        teamHouseAnimator.SetBool("CloseClicked", false);

        // GameObject.Find returns null when no active object has this name, and the chained
        // GetComponent would then throw. The money controller must therefore be active when the
        // panel starts.
        moneySystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

        // Each slider's maximum becomes that army's spawn delay, and disabling the Slider
        // component stops the player from dragging it. Sliders 11 to 16 keep their Inspector
        // settings. Every line repeats the GetComponent lookup.
        army1Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army1Delay;
        army1Slider.enabled = false;
        army2Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army2Delay;
        army2Slider.enabled = false;
        army3Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army3Delay;
        army3Slider.enabled = false;
        army4Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army4Delay;
        army4Slider.enabled = false;
        army5Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army5Delay;
        army5Slider.enabled = false;
        army6Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army6Delay;
        army6Slider.enabled = false;
        army7Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army7Delay;
        army7Slider.enabled = false;
        army8Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army8Delay;
        army8Slider.enabled = false;
        army9Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army9Delay;
        army9Slider.enabled = false;
        army10Slider.maxValue = armySpawnPoints.GetComponent<ArmySpawnControl>().army10Delay;
        army10Slider.enabled = false;
    }

    public void CloseClicked()
    {
        // Only sets the animator flag; the panel object remains until DestroyPanel runs.
        teamHouseAnimator.SetBool("CloseClicked", true);
    }
    
    public void DestroyPanel()
    {
        // Destroys this GameObject together with its children. Unity performs the destruction at
        // the end of the frame, so later code in the same frame still sees the object.
        Destroy(this.gameObject);
    }


    // Army类炮兵建造面板
    public void Army1OriginInstantiate()
    {
        // Every army method runs in this order: ArmyNButtonClicked on ArmySpawnControl, then
        // SpawnArmy with the army's prefab and a fixed integer, then the salary increase. Armies
        // 1, 2, 8, 15 and 16 pass 3, army 7 passes 1, and all the others pass 2.
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army1ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army1_origin, 3);
        // Salary rises by one percent of the cost, and the int cast truncates toward zero. A cost
        // of 250 adds 2, and any cost below 100 adds nothing.
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army1Cost * 0.01f);
    }

    public void Army2NormalInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army2ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army2_normal, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army2Cost * 0.01f);
    }

    public void Army3StrongInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army3ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army3_strong, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army3Cost * 0.01f);
    }

    public void Army4hpMaxInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army4ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army4_hpMax, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army4Cost * 0.01f);
    }

    public void Army5RageInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army5ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army5_rage, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army5Cost * 0.01f);
    }

    public void Army6HPFireRateInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army6ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army6_hpFireRate, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army6Cost * 0.01f);
    }

    public void Army7FrozenInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army7ButtonClicked();
        // The only army that passes 1 to SpawnArmy.
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army7_frozen, 1);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army7Cost * 0.01f);
    }

    public void Army8ToxicInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army8ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army8_toxic, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army8Cost * 0.01f);
    }

    public void Army9SpawnInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army9ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army9_spawn, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army9Cost * 0.01f);
    }

    public void Army10DelayFireRateInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army10ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army10_delayFireRate, 2);
        // Army 10 is the last army whose slider Start sizes from a delay. Armies 11 to 16 spawn
        // and pay in the same way, but their sliders keep their Inspector values.
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army10Cost * 0.01f);
    }

    public void Army11AttackIncreaseInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army11ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army11_attackIncrease, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army11Cost * 0.01f);
    }

    public void Army12FireRateIncreaseInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army12ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army12_fireRateIncrease, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army12Cost * 0.01f);
    }

    public void Army13MaxHPAttackInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army13ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army13_maxHPAttack, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army13Cost * 0.01f);
    }

    public void Army14CurrentHPAttackInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army14ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army14_currentHPAttack, 2);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army14Cost * 0.01f);
    }

    public void Army15SlowDownInstantiate()
    {
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army15ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army15_slowDown, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army15Cost * 0.01f);
    }

    public void Army16SuicideInstantiate()
    {
        // Uses the last prefab field, army16_suicide. Cost text fields are declared only for
        // armies 1 to 10.
        armySpawnPoints.GetComponent<ArmySpawnControl>().Army16ButtonClicked();
        armySpawnPoints.GetComponent<ArmySpawnControl>().SpawnArmy(army16_suicide, 3);
        moneySystem.salary += (int)(armySpawnPoints.GetComponent<ArmySpawnControl>().army16Cost * 0.01f);
    }
}
