/*
 * Sells and spawns army units through sixteen purchase slots, each with a cost, a cooldown and a
 * button and slider on one of two UI panels. Every frame, Update finds the panels and the money
 * controller by name, writes each slot's cost into its text, and either counts the slot's cooldown
 * down or, once it reaches zero, enables the button only when money covers the cost and the
 * population controller reports no overpopulation. The click handlers start a slot's cooldown,
 * subtract its cost and show its slider, using the references Update last found. Slots 1 to 10 use
 * the house panel and slots 11 to 16 the player panel. Separately, SpawnArmy and SpawnPortalArmy
 * run coroutines that place copies of an army prefab at the spawn points in half-second waves, and
 * the portal variant destroys its own game object when finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArmySpawnControl : MonoBehaviour
{
    /// <summary>
    /// Spawn points read by the coroutines. InstantiateArmy uses indices 0 to 4 depending on
    /// iterateNumber (0, then 1 and 2, then 3 and 4), so a call with iterateNumber 3 needs at least
    /// five entries, while the portal variant only reads index 0.
    /// </summary>
    public Transform[] homeArmyInstPoint;
    /// <summary>
    /// Reassigned on every Update from GameObject.Find, so any value set in the Inspector is
    /// replaced. It is null while no active panel clone exists, and then Update skips that panel's
    /// UI work.
    /// </summary>
    public GameObject teamPlayerPanel;
    /// <summary>
    /// Holds slots 1 to 10. Like the player panel, it is refound every frame and is null whenever
    /// the clone is missing or inactive.
    /// </summary>
    public GameObject teamHousePanel;
    /// <summary>
    /// Read every frame for the overpopulation flag that disables ready buttons. SpawnPortalArmy
    /// overwrites it with the reference held by the scene's main spawner.
    /// </summary>
    public PopulationController populationController;

    /// <summary>
    /// Remaining cooldown in seconds for each slot, where zero means ready. A click handler sets it
    /// to the slot's delay, Update subtracts frame time from it and clamps it back to zero.
    /// </summary>
    private float army1CD;
    private float army2CD;
    private float army3CD;
    private float army4CD;
    private float army5CD;
    private float army6CD;
    private float army7CD;
    private float army8CD;
    private float army9CD;
    private float army10CD;
    private float army11CD;
    private float army12CD;
    private float army13CD;
    private float army14CD;
    private float army15CD;
    private float army16CD;

    /// <summary>
    /// Cooldown length in seconds that a click copies into the matching CD field. The slider
    /// receives the remaining seconds as they are, not a fraction of this delay.
    /// </summary>
    public float army1Delay;
    public float army2Delay;
    public float army3Delay;
    public float army4Delay;
    public float army5Delay;
    public float army6Delay;
    public float army7Delay;
    public float army8Delay;
    public float army9Delay;
    public float army10Delay;
    public float army11Delay;
    public float army12Delay;
    public float army13Delay;
    public float army14Delay;
    public float army15Delay;
    public float army16Delay;

    /// <summary>
    /// Found by name in every Update and never checked for null. It stays null until the first
    /// Update runs, and the click handlers subtract from its money directly.
    /// </summary>
    private MonetarySystemController moneyToSystem;

    /// <summary>
    /// Each cost is shown as text on its panel, compared with the current money to decide whether a
    /// ready button is enabled, and subtracted once per click.
    /// </summary>
    public int army1Cost;
    public int army2Cost;
    public int army3Cost;
    public int army4Cost;
    public int army5Cost;
    public int army6Cost;
    public int army7Cost;
    public int army8Cost;
    public int army9Cost;
    public int army10Cost;
    public int army11Cost;
    public int army12Cost;
    public int army13Cost;
    public int army14Cost;
    public int army15Cost;
    public int army16Cost;

    /// <summary>
    /// Runs once per frame and is the only place that refreshes the panel and money references,
    /// writes cost labels, ticks cooldowns and sets button and slider state. Cooldowns keep ticking
    /// even when a panel is absent, because only the UI writes are guarded by the null checks.
    /// </summary>
    void Update()
    {
        // The "(Clone)" names match instantiated panels. GameObject.Find returns only active
        // objects, so hiding a panel makes these references null on the next frame.
        teamHousePanel = GameObject.Find("TeamHouseButtonsPanel(Clone)");
        teamPlayerPanel = GameObject.Find("TeamPlayerButtonsPanel(Clone)");

        // Requires an object with exactly this name, carrying the MonetarySystemController
        // component, to exist on every frame, because the result of Find is dereferenced without a
        // check.
        moneyToSystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

        if (teamHousePanel != null)
        {
            // Rewritten every frame, so changing a cost field at runtime shows on the label by the
            // next frame.
            teamHousePanel.GetComponent<TeamHouseButton>().army1CostText.text = army1Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army2CostText.text = army2Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army3CostText.text = army3Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army4CostText.text = army4Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army5CostText.text = army5Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army6CostText.text = army6Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army7CostText.text = army7Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army8CostText.text = army8Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army9CostText.text = army9Cost.ToString();
            teamHousePanel.GetComponent<TeamHouseButton>().army10CostText.text = army10Cost.ToString();
        }

        if (teamPlayerPanel != null)
        {
            // The player panel shows only slots 11 to 16, matching the army11 to army16 fields of
            // its button component.
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army11CostText.text = army11Cost.ToString();
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army12CostText.text = army12Cost.ToString();
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army13CostText.text = army13Cost.ToString();
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army14CostText.text = army14Cost.ToString();
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army15CostText.text = army15Cost.ToString();
            teamPlayerPanel.GetComponent<TeamPlayerButton>().army16CostText.text = army16Cost.ToString();
        }

        // Ready branch. A countdown that overshoots past zero, for example 0.01 minus a 0.0167
        // frame to give -0.0067, lands here on the next frame and is reset to exactly 0, so the
        // stored value stays non-negative between frames.
        if (army1CD <= 0)
        {
            army1CD = 0;
            if(teamHousePanel != null)
            {
                // The button is enabled only when money is at least the cost and the
                // overpopulation flag is false. With a cost of 50, money of 50 enables it and
                // money of 49 disables it. Either condition alone is enough to disable it.
                if(moneyToSystem.money < army1Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army1Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army1Button.interactable = true;
                }
                // Hides the cooldown slider on every ready frame. The click handler shows it again
                // when a new cooldown starts.
                teamHousePanel.GetComponent<TeamHouseButton>().army1Slider.gameObject.SetActive(false);
            }
        }
        else if (army1CD > 0)
        {
            army1CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army1Button.interactable = false;
                // The slider shows the remaining seconds and falls from the delay toward zero, so
                // its own range decides how full it looks.
                teamHousePanel.GetComponent<TeamHouseButton>().army1Slider.value = army1CD;
            }
        }

        // Slots 2 to 10 repeat slot 1's cycle exactly, each with its own CD, Cost and house-panel
        // button and slider.
        if (army2CD <= 0)
        {
            army2CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army2Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army2Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army2Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army2Slider.gameObject.SetActive(false);
            }
        }
        else if (army2CD > 0)
        {
            army2CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army2Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army2Slider.value = army2CD;
            }
        }

        if (army3CD <= 0)
        {
            army3CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army3Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army3Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army3Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army3Slider.gameObject.SetActive(false);
            }
        }
        else if (army3CD > 0)
        {
            army3CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army3Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army3Slider.value = army3CD;
            }
        }

        if (army4CD <= 0)
        {
            army4CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army4Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army4Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army4Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army4Slider.gameObject.SetActive(false);
            }
        }
        else if (army4CD > 0)
        {
            army4CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army4Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army4Slider.value = army4CD;
            }
        }

        if (army5CD <= 0)
        {
            army5CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army5Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army5Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army5Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army5Slider.gameObject.SetActive(false);
            }
        }
        else if (army5CD > 0)
        {
            army5CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army5Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army5Slider.value = army5CD;
            }
        }

        if (army6CD <= 0)
        {
            army6CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army6Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army6Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army6Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army6Slider.gameObject.SetActive(false);
            }
        }
        else if (army6CD > 0)
        {
            army6CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army6Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army6Slider.value = army6CD;
            }
        }

        if (army7CD <= 0)
        {
            army7CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army7Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army7Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army7Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army7Slider.gameObject.SetActive(false);
            }
        }
        else if (army7CD > 0)
        {
            army7CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army7Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army7Slider.value = army7CD;
            }
        }

        if (army8CD <= 0)
        {
            army8CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army8Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army8Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army8Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army8Slider.gameObject.SetActive(false);
            }
        }
        else if (army8CD > 0)
        {
            army8CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army8Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army8Slider.value = army8CD;
            }
        }

        if (army9CD <= 0)
        {
            army9CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army9Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army9Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army9Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army9Slider.gameObject.SetActive(false);
            }
        }
        else if (army9CD > 0)
        {
            army9CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army9Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army9Slider.value = army9CD;
            }
        }

        // Slot 10 is the last slot on the house panel. The next six slots switch to the player
        // panel and its component type.
        if (army10CD <= 0)
        {
            army10CD = 0;
            if (teamHousePanel != null)
            {
                if (moneyToSystem.money < army10Cost || populationController.overpopulation)
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army10Button.interactable = false;
                }
                else
                {
                    teamHousePanel.GetComponent<TeamHouseButton>().army10Button.interactable = true;
                }
                teamHousePanel.GetComponent<TeamHouseButton>().army10Slider.gameObject.SetActive(false);
            }
        }
        else if (army10CD > 0)
        {
            army10CD -= Time.deltaTime;
            if (teamHousePanel != null)
            {
                teamHousePanel.GetComponent<TeamHouseButton>().army10Button.interactable = false;
                teamHousePanel.GetComponent<TeamHouseButton>().army10Slider.value = army10CD;
            }
        }


        // Slots 11 to 16 follow the same ready and cooling rules, but read the player panel's
        // TeamPlayerButton, so they depend on that panel being present rather than the house
        // panel.
        if (army11CD <= 0)
        {
            army11CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army11Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Slider.gameObject.SetActive(false);
            }
        }
        else if (army11CD > 0)
        {
            army11CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Slider.value = army11CD;
            }
        }

        if (army12CD <= 0)
        {
            army12CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army12Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Slider.gameObject.SetActive(false);
            }
        }
        else if (army12CD > 0)
        {
            army12CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Slider.value = army12CD;
            }
        }

        if (army13CD <= 0)
        {
            army13CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army13Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Slider.gameObject.SetActive(false);
            }
        }
        else if (army13CD > 0)
        {
            army13CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Slider.value = army13CD;
            }
        }

        if (army14CD <= 0)
        {
            army14CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army14Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Slider.gameObject.SetActive(false);
            }
        }
        else if (army14CD > 0)
        {
            army14CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Slider.value = army14CD;
            }
        }

        if (army15CD <= 0)
        {
            army15CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army15Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Slider.gameObject.SetActive(false);
            }
        }
        else if (army15CD > 0)
        {
            army15CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Slider.value = army15CD;
            }
        }

        // The last slot. Any new slot needs a CD, a Delay and a Cost field, a block here, a label
        // write above, and a click handler below.
        if (army16CD <= 0)
        {
            army16CD = 0;
            if (teamPlayerPanel != null)
            {
                if (moneyToSystem.money < army16Cost || populationController.overpopulation)
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Button.interactable = false;
                }
                else
                {
                    teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Button.interactable = true;
                }
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Slider.gameObject.SetActive(false);
            }
        }
        else if (army16CD > 0)
        {
            army16CD -= Time.deltaTime;
            if (teamPlayerPanel != null)
            {
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Button.interactable = false;
                teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Slider.value = army16CD;
            }
        }
    }

    /// <summary>
    /// Starts the wave coroutine on this component. Unity stops a component's coroutines if its
    /// game object is deactivated or destroyed, which would cut the remaining waves short.
    /// </summary>
    public void SpawnArmy(GameObject army, int iterateNumber)
    {
        StartCoroutine(InstantiateArmy(army, iterateNumber));
    }

    /// <summary>
    /// Traced by iterateNumber. With 1, one copy appears at point 0. With 2, a second wave half a
    /// second later adds copies at points 1 and 2, three in total. With 3, a third wave adds points
    /// 3 and 4, five in total. Iterations from i = 3 onward match no branch, so they spawn nothing
    /// and do not wait. Zero or a negative count spawns nothing.
    /// </summary>
    IEnumerator InstantiateArmy(GameObject army, int iterateNumber)
    {
        for(int i = 0; i < iterateNumber; i++)
        {
            if (i == 0)
            {
                Instantiate(army, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                // Each wave, including the last, is followed by a half-second wait, so a count of
                // 3 finishes about 1.5 seconds after the call.
                yield return new WaitForSeconds(0.5f);
            }else if(i == 1)
            {
                // The second wave is the only one that uses points 1 and 2, and it places two
                // copies in the same frame.
                Instantiate(army, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                Instantiate(army, homeArmyInstPoint[i+1].position, homeArmyInstPoint[i+1].rotation);
                yield return new WaitForSeconds(0.5f);
            }else if(i == 2)
            {
                // Offsets of i+1 and i+2 give points 3 and 4 here, which keeps this wave clear of
                // the points the first two waves used.
                Instantiate(army, homeArmyInstPoint[i + 1].position, homeArmyInstPoint[i + 1].rotation);
                Instantiate(army, homeArmyInstPoint[i+2].position, homeArmyInstPoint[i+2].rotation);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

    /// <summary>
    /// Used on a separate instance of this component. The named object
    /// "ArmySpawnPoints&amp;Controller" must exist and carry an ArmySpawnControl, or the lookup
    /// throws before the coroutine starts.
    /// </summary>
    public void SpawnPortalArmy(GameObject army, int armyNumber)
    {
        // A portal copy holds no scene objects: it counts the population of the scene's spawner.
        populationController = GameObject.Find("ArmySpawnPoints&Controller").GetComponent<ArmySpawnControl>().populationController;
        // Until it destroys itself, this instance's own Update also runs, so its cost fields and
        // cooldowns are applied to the same panels it finds by name.
        StartCoroutine(InstantiatePortalArmy(army, armyNumber));
    }

    /// <summary>
    /// Waits half a second, then places one copy at point 0 every half second, and destroys its own
    /// game object at the end. With armyNumber 3, copies appear at about 0.5, 1.0 and 1.5 seconds
    /// and the object is destroyed at about 2.0 seconds. With zero, only the first wait happens
    /// before the destroy.
    /// </summary>
    IEnumerator InstantiatePortalArmy(GameObject army, int armyNumber)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < armyNumber; i++)
        {
            // Every copy uses index 0, so all portal units start at the same position and
            // rotation, half a second apart.
            Instantiate(army, homeArmyInstPoint[0].position, homeArmyInstPoint[0].rotation);
            yield return new WaitForSeconds(0.5f);
        }
        // Destroying the game object also removes this component. It comes after the loop so that
        // no pending wave is lost.
        Destroy(gameObject);
    }

    /// <summary>
    /// Called from the house panel's first button. It does not check money, so the spending limit
    /// rests on Update having left the button non-interactable when money was short. It needs
    /// moneyToSystem and teamHousePanel, which Update sets on the same frame the panel exists. With
    /// a delay of 5, a cost of 100 and money of 250, money drops to 150 and the slider appears. It
    /// then counts down for about 5 seconds, and the button comes back enabled only if 150 still
    /// covers the cost.
    /// </summary>
    public void Army1ButtonClicked()
    {
        army1CD = army1Delay;
        // There is no lower bound on money, so a second call before Update disables the button
        // would subtract the cost again.
        moneyToSystem.money -= army1Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army1Button.interactable = false;
        // Shows the slider. On the next frame Update sees a positive cooldown, starts writing the
        // remaining seconds into it, and keeps the button disabled.
        teamHousePanel.GetComponent<TeamHouseButton>().army1Slider.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slots 2 to 10 follow slot 1's sequence, each writing its own CD field and house-panel
    /// controls.
    /// </summary>
    public void Army2ButtonClicked()
    {
        army2CD = army2Delay;
        moneyToSystem.money -= army2Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army2Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army2Slider.gameObject.SetActive(true);
    }

    public void Army3ButtonClicked()
    {
        army3CD = army3Delay;
        moneyToSystem.money -= army3Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army3Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army3Slider.gameObject.SetActive(true);
    }

    public void Army4ButtonClicked()
    {
        army4CD = army4Delay;
        moneyToSystem.money -= army4Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army4Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army4Slider.gameObject.SetActive(true);
    }

    public void Army5ButtonClicked()
    {
        army5CD = army5Delay;
        moneyToSystem.money -= army5Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army5Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army5Slider.gameObject.SetActive(true);
    }

    public void Army6ButtonClicked()
    {
        army6CD = army6Delay;
        moneyToSystem.money -= army6Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army6Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army6Slider.gameObject.SetActive(true);
    }

    public void Army7ButtonClicked()
    {
        army7CD = army7Delay;
        moneyToSystem.money -= army7Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army7Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army7Slider.gameObject.SetActive(true);
    }

    public void Army8ButtonClicked()
    {
        army8CD = army8Delay;
        moneyToSystem.money -= army8Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army8Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army8Slider.gameObject.SetActive(true);
    }

    public void Army9ButtonClicked()
    {
        army9CD = army9Delay;
        moneyToSystem.money -= army9Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army9Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army9Slider.gameObject.SetActive(true);
    }

    /// <summary>
    /// The last house-panel handler. Like the others, it needs teamHousePanel to be non-null when
    /// it is called.
    /// </summary>
    public void Army10ButtonClicked()
    {
        army10CD = army10Delay;
        moneyToSystem.money -= army10Cost;
        teamHousePanel.GetComponent<TeamHouseButton>().army10Button.interactable = false;
        teamHousePanel.GetComponent<TeamHouseButton>().army10Slider.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slots 11 to 16 run the same steps against the player panel, so they need teamPlayerPanel to
    /// have been found by a prior Update.
    /// </summary>
    public void Army11ButtonClicked()
    {
        army11CD = army11Delay;
        moneyToSystem.money -= army11Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army11Slider.gameObject.SetActive(true);
    }

    public void Army12ButtonClicked()
    {
        army12CD = army12Delay;
        moneyToSystem.money -= army12Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army12Slider.gameObject.SetActive(true);
    }

    public void Army13ButtonClicked()
    {
        army13CD = army13Delay;
        moneyToSystem.money -= army13Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army13Slider.gameObject.SetActive(true);
    }

    public void Army14ButtonClicked()
    {
        army14CD = army14Delay;
        moneyToSystem.money -= army14Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army14Slider.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same sequence for slot 15, whose cooldown Update then counts down on the player panel's
    /// slider.
    /// </summary>
    public void Army15ButtonClicked()
    {
        army15CD = army15Delay;
        moneyToSystem.money -= army15Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army15Slider.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same sequence for slot 16, the last player-panel slot. It shares the single money balance
    /// with every other slot.
    /// </summary>
    public void Army16ButtonClicked()
    {
        army16CD = army16Delay;
        moneyToSystem.money -= army16Cost;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Button.interactable = false;
        teamPlayerPanel.GetComponent<TeamPlayerButton>().army16Slider.gameObject.SetActive(true);
    }
}
