/*
 * Manages the four turret-purchase buttons (laser, machine, slow, thunder) on whichever base
 * button panel is currently open: each frame it shows costs, enables or disables buttons from
 * money and free base slots, and runs per-turret cooldown timers shown on sliders. BasePanelButton
 * calls the four *ButtonClicked methods when a turret is bought, which charge money and start that
 * turret's cooldown. The panel and money system are looked up by name every frame, so this
 * component keeps working as panels are opened and destroyed. Cooldowns keep counting down even
 * while no panel exists, and the panel just shows the remaining time when reopened.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseButtonController : MonoBehaviour
{
    public GameObject baseButtonPanel;
    private BasePositions basePoint;

    /// <summary>
    /// Seconds left on each turret's cooldown. Zero means ready, a click sets it to the matching
    /// delay, and Update counts it down.
    /// </summary>
    private float laserCD, machineCD, slowCD, thunderCD;

    /// <summary>
    /// Cooldown lengths in seconds. BasePanelButton.Start also uses them as the sliders' maxValue,
    /// so a slider starts full on purchase.
    /// </summary>
    public float laserDelay, machineDelay, slowDelay, thunderDelay;

    private MonetarySystemController moneyToSystem;

    /// <summary>
    /// Prices, written into the panel's cost text each frame and subtracted from money on a click.
    /// </summary>
    public int laserCost, machineCost, slowCost, thunderCost;

    // Start is called before the first frame update
    void Start()
    {
        basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame because BaseTeamPanel creates and destroys the panel; while it is
        // closed this is null and every panel access below is skipped.
        baseButtonPanel = GameObject.Find("BaseButtonsPanel(Clone)");

        // The click handlers use the reference assigned here, so at least one Update must run
        // before a click.
        moneyToSystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

        //asigns and displays cost text for turrets

        if (baseButtonPanel != null)
        {
            baseButtonPanel.GetComponent<BasePanelButton>().laserCostText.text = laserCost.ToString();
            baseButtonPanel.GetComponent<BasePanelButton>().machineCostText.text = machineCost.ToString();
            baseButtonPanel.GetComponent<BasePanelButton>().slowCostText.text = slowCost.ToString();
            baseButtonPanel.GetComponent<BasePanelButton>().thunderCostText.text = thunderCost.ToString();
        }

        //-------------------------------------

        //turrets cd system

        if (laserCD <= 0)
        {
            // Clamps the overshoot from the last subtraction, e.g. 0.01 left minus a 0.016 frame
            // gives -0.006, stored as 0.
            laserCD = 0;

            if(baseButtonPanel != null)
            {              

                //resets the state of buttons, deactivates slider for turrets
                if (moneyToSystem.money < laserCost)
                {
                    baseButtonPanel.GetComponent<BasePanelButton>().laserButton.interactable = false;
                }
                else
                {
                    // This loop can only turn the button on, when any of slots 0 to 3 is free;
                    // with all four occupied it leaves the current state, and
                    // BasePanelButton.Update turns buttons off while noSpaceForBase is set.
                    for (int i = 0; i < 4; i++)
                    {
                        if(!basePoint.baseIsOccupied[i])
                        {
                            baseButtonPanel.GetComponent<BasePanelButton>().laserButton.interactable = true;
                        }
                    }
                }



                // Once ready, the cooldown slider is hidden until the next purchase shows it
                // again.
                baseButtonPanel.GetComponent<BasePanelButton>().laserSlider.gameObject.SetActive(false);

            }
        }
        else if(laserCD > 0)
        {
            // decreases cd timer and displays a slider for the cd

            laserCD -= Time.deltaTime;

            if (baseButtonPanel != null)
            {
                // Kept disabled for the whole cooldown, whatever the money.
                baseButtonPanel.GetComponent<BasePanelButton>().laserButton.interactable = false;

                baseButtonPanel.GetComponent<BasePanelButton>().laserSlider.value = laserCD;                
            }
        }

        // Same ready/counting logic as the laser block, using the machine fields.
        if (machineCD <= 0)
        {
            machineCD = 0;

            if (baseButtonPanel != null)
            {
                //resets the state of buttons, deactivates slider for turrets
                if (moneyToSystem.money < machineCost)
                {
                    baseButtonPanel.GetComponent<BasePanelButton>().machineButton.interactable = false;
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (!basePoint.baseIsOccupied[i])
                        {
                            baseButtonPanel.GetComponent<BasePanelButton>().machineButton.interactable = true;
                        }
                    }
                }

                baseButtonPanel.GetComponent<BasePanelButton>().machineSlider.gameObject.SetActive(false);

            }
        }
        else if (machineCD > 0)
        {
            machineCD -= Time.deltaTime;

            if (baseButtonPanel != null)
            {
                baseButtonPanel.GetComponent<BasePanelButton>().machineButton.interactable = false;

                baseButtonPanel.GetComponent<BasePanelButton>().machineSlider.value = machineCD;
            }
        }

        // Same logic for the slow turret.
        if (slowCD <= 0)
        {
            slowCD = 0;

            //resets the state of buttons, deactivates slider for turrets
            if (baseButtonPanel != null)
            {

                if (moneyToSystem.money < slowCost)
                {
                    baseButtonPanel.GetComponent<BasePanelButton>().slowButton.interactable = false;
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (!basePoint.baseIsOccupied[i])
                        {
                            baseButtonPanel.GetComponent<BasePanelButton>().slowButton.interactable = true;
                        }
                    }
                }

                baseButtonPanel.GetComponent<BasePanelButton>().slowSlider.gameObject.SetActive(false);

            }
        }
        else if (slowCD > 0)
        {
            slowCD -= Time.deltaTime;

            if (baseButtonPanel != null)
            {
                baseButtonPanel.GetComponent<BasePanelButton>().slowButton.interactable = false;

                baseButtonPanel.GetComponent<BasePanelButton>().slowSlider.value = slowCD;
            }
        }

        // Same logic for the thunder turret.
        if (thunderCD <= 0)
        {
            thunderCD = 0;

            if (baseButtonPanel != null)
            {
                //resets the state of buttons, deactivates slider for turrets

                if (moneyToSystem.money < thunderCost)
                {
                    baseButtonPanel.GetComponent<BasePanelButton>().thunderButton.interactable = false;
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (!basePoint.baseIsOccupied[i])
                        {
                            baseButtonPanel.GetComponent<BasePanelButton>().thunderButton.interactable = true;
                        }
                    }
                }

                baseButtonPanel.GetComponent<BasePanelButton>().thunderSlider.gameObject.SetActive(false);

            }
        }
        else if (thunderCD > 0)
        {
            thunderCD -= Time.deltaTime;

            if (baseButtonPanel != null)
            {
                baseButtonPanel.GetComponent<BasePanelButton>().thunderButton.interactable = false;

                baseButtonPanel.GetComponent<BasePanelButton>().thunderSlider.value = thunderCD;
            }
        }

        //-------------------------------------
    }

    public void LaserButtonClicked()
    {
        // Starting the cooldown here makes the next Update take the counting branch, which keeps
        // the button disabled.
        laserCD = laserDelay;

        // Nothing here checks the balance; purchases are blocked only by Update disabling the
        // button when money is short.
        moneyToSystem.money -= laserCost;



        baseButtonPanel.GetComponent<BasePanelButton>().laserButton.interactable = false;
        // The slider is made visible here; Update then drives its value and hides it again when
        // the cooldown reaches zero.
        baseButtonPanel.GetComponent<BasePanelButton>().laserSlider.gameObject.SetActive(true);
    }

    public void MachineButtonClicked()
    {
        machineCD = machineDelay;

        moneyToSystem.money -= machineCost;



        baseButtonPanel.GetComponent<BasePanelButton>().machineButton.interactable = false;
        baseButtonPanel.GetComponent<BasePanelButton>().machineSlider.gameObject.SetActive(true);
    }

    public void SlowButtonClicked()
    {
        slowCD = slowDelay;

        moneyToSystem.money -= slowCost;



        baseButtonPanel.GetComponent<BasePanelButton>().slowButton.interactable = false;
        baseButtonPanel.GetComponent<BasePanelButton>().slowSlider.gameObject.SetActive(true);
    }

    public void ThunderButtonClicked()
    {
        thunderCD = thunderDelay;

        moneyToSystem.money -= thunderCost;



        baseButtonPanel.GetComponent<BasePanelButton>().thunderButton.interactable = false;
        baseButtonPanel.GetComponent<BasePanelButton>().thunderSlider.gameObject.SetActive(true);
    }
}
