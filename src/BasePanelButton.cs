/*
 * Drives one base button panel: its four buttons place a turret prefab in the first free base
 * slot, and its close button plays an animation that ends by destroying the panel. Only the
 * instantiated copy, named "BaseButtonsPanel(Clone)", starts with its buttons disabled and its
 * sliders sized to the cooldown delays. BaseButtonController then enables the buttons and updates
 * the sliders each frame. Each purchase first calls the controller to charge money and start the
 * cooldown, then fills the slot arrays in BasePositions.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasePanelButton : MonoBehaviour
{
    public BaseButtonController baseButtonController;
    private Animator baseAnimator;
    private BasePositions basePoint;

    //Base Type Prefabs-------------
    public GameObject laserBaseObject, machineFireBaseObject, slowFireBaseObject, thunderBaseObject;
    //------------------------------

    //Game Object Components--------
    public Button laserButton, machineButton, slowButton, thunderButton;

    public Slider laserSlider, machineSlider, slowSlider, thunderSlider;

    public Text laserCostText, machineCostText, slowCostText, thunderCostText;
    //------------------------------

    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("PanelIsOpened", 1);

        // The controller is found by object name, not assigned in the inspector, and it supplies
        // the delays and purchase handling.
        baseButtonController = GameObject.Find("BaseButtonController").GetComponent<BaseButtonController>();

        baseAnimator = GetComponent<Animator>();

        baseAnimator.SetBool("CloseClicked", false);

        basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();

        //for the spawned base panel, deactivate the buttons and set up the cd sliders----

        if(gameObject.name == "BaseButtonsPanel(Clone)")
        {
            // Buttons start off, and BaseButtonController.Update turns them on once the turret is
            // affordable and a slot is free.
            laserButton.interactable = false;
            machineButton.interactable = false;
            slowButton.interactable = false;
            thunderButton.interactable = false;

            // Setting maxValue to the delay makes a just-bought turret's slider full and empty at
            // ready.
            laserSlider.maxValue = baseButtonController.laserDelay;
            laserSlider.enabled = false;

            machineSlider.maxValue = baseButtonController.machineDelay;
            machineSlider.enabled = false;

            slowSlider.maxValue = baseButtonController.slowDelay;
            slowSlider.enabled = false;

            thunderSlider.maxValue = baseButtonController.thunderDelay;
            thunderSlider.enabled = false;
        }
        //----------------------------------------------------------------------------

    }

    // Update is called once per frame
    void Update()
    {
        // While BasePositions reports no space, all four buttons are forced off every frame.
        if(gameObject.name == "BaseButtonsPanel(Clone)" && basePoint.noSpaceForBase)
        {
            laserButton.interactable = false;
            machineButton.interactable = false;
            slowButton.interactable = false;
            thunderButton.interactable = false;
        }
    }

    //Buttons-------------------

    //used to instantiate firearm bases
    public void LaserFireBaseInitiate()
    {
        // Money and cooldown are applied before the slot search below.
        baseButtonController.LaserButtonClicked();

        // Takes the first unoccupied slot. For example, with slots 0 and 1 occupied the turret
        // goes to slot 2, and break stops more than one being placed.
        for(int i = 0; i < basePoint.basePosition.Length; i++)
        {
            if(!basePoint.baseIsOccupied[i])
            {
                basePoint.baseIsOccupied[i] = true;

                GameObject baseObj = Instantiate(laserBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation) as GameObject;

                // baseObjects, baseIsOccupied and basePosition share the index i, so the slot's
                // flag, transform and spawned object stay matched.
                basePoint.baseObjects[i] = baseObj;

                break;
            }
        }
        
    }

    public void MachineFireBaseInitiate()
    {
        // Same placement flow as LaserFireBaseInitiate with the machine prefab.
        baseButtonController.MachineButtonClicked();

        for (int i = 0; i < basePoint.basePosition.Length; i++)
        {
            if (!basePoint.baseIsOccupied[i])
            {
                basePoint.baseIsOccupied[i] = true;

                GameObject baseObj = Instantiate(machineFireBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation) as GameObject;

                basePoint.baseObjects[i] = baseObj;               

                break;
            }
        }
    }

    public void SlowFireBaseInitiate()
    {
        // Same flow with the slow prefab.
        baseButtonController.SlowButtonClicked();

        for (int i = 0; i < basePoint.basePosition.Length; i++)
        {
            if (!basePoint.baseIsOccupied[i])
            {
                basePoint.baseIsOccupied[i] = true;

                GameObject baseObj = Instantiate(slowFireBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation) as GameObject;

                basePoint.baseObjects[i] = baseObj;

                break;
            }
        }
    }

    public void ThunderFireBaseInitiate()
    {
        // Same flow with the thunder prefab.
        baseButtonController.ThunderButtonClicked();

        for (int i = 0; i < basePoint.basePosition.Length; i++)
        {
            if (!basePoint.baseIsOccupied[i])
            {
                basePoint.baseIsOccupied[i] = true;

                GameObject baseObj = Instantiate(thunderBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation) as GameObject;

                basePoint.baseObjects[i] = baseObj;

                break;
            }
        }
    }
    
    public void CloseClicked()
    {
        // This only sets the animator flag; the panel is removed later, when DestroyPanel runs at
        // the end of the animation.
        baseAnimator.SetBool("CloseClicked", true);
    }
    //--------------------------

    //used when panel animation ends
    public void DestroyPanel()
    {
        // Once destroyed, BaseButtonController's lookup returns null and BaseTeamPanel.activePanel
        // compares equal to null, which restores the hidden HUD elements.
        Destroy(gameObject);
    }
}
