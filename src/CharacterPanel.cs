/*
 * Drives the character selection screen. Start shows the first character and finds one platform
 * purchase manager. Update reads ownership flags from PlayerPrefs every frame to lock or unlock
 * the second and third character buttons and rebinds their click handlers. A locked button opens
 * an explain panel offering the purchase. The purchase methods forward to whichever manager was
 * found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Events;

public class CharacterPanel : MonoBehaviour {

    public GameObject[] characterPanels;
    

    public Button[] characterSelectionButton;
    public GameObject secondCharacterExplainPanel;
    public GameObject thirdCharacterExplainPanel;
    public GameObject secondCharacterParticle;
    public GameObject thirdCharacterParticle;
    public GameObject secondCharacterLockedImage;
    public GameObject thirdCharacterLockedImage;
    public IOSIAPManager iAPManager;
    public IOSIAPManager iOSIAPManager;

    public ItemSelection itemSelection;

    // Use this for initialization
    void Start () {
        // The first character's panel is the starting view. The array needs at least three panels.
        characterPanels[0].SetActive(true);
        characterPanels[1].SetActive(false);
        characterPanels[2].SetActive(false);
        

        // Only one manager is set: the object named IAPManager is preferred, and IOSIAPManager is
        // looked up only if it is absent.
        if (GameObject.Find("IAPManager") != null)
        {
            iAPManager = GameObject.Find("IAPManager").GetComponent<IOSIAPManager>();
        }
        else if (GameObject.Find("IOSIAPManager") != null)
        {
            iOSIAPManager = GameObject.Find("IOSIAPManager").GetComponent<IOSIAPManager>();
        }


    }

    // Update is called once per frame
    void Update()
    {
      
        // Checked every frame, so the buttons follow ownership flags written elsewhere. GetInt
        // returns 0 for an unset key, so a fresh install counts as not owned.
        if (PlayerPrefs.GetInt("CH2Player") == 1)
        {
            // The particle shows while this flag is 1. SelectCharacter2 sets it to 2, so the
            // particle stops after the first selection.
            if (PlayerPrefs.GetInt("JustUnlockedCH2") == 1)
                secondCharacterParticle.SetActive(true);
            else
                secondCharacterParticle.SetActive(false);


            characterSelectionButton[1].interactable = true;
            secondCharacterLockedImage.SetActive(false);
            // Listeners are cleared before one is added, so the button keeps exactly one handler
            // despite being rebound every frame.
            characterSelectionButton[1].onClick.RemoveAllListeners();
            characterSelectionButton[1].onClick.AddListener(SelectCharacter2);
        }
        else
        {
            characterSelectionButton[1].interactable = true;
            characterSelectionButton[1].onClick.RemoveAllListeners();
            // Not owned: the button stays clickable but opens the purchase explain panel instead
            // of selecting.
            characterSelectionButton[1].onClick.AddListener(SecondCharacterExplainPanel);
            secondCharacterLockedImage.SetActive(true);
        }
            

        if (PlayerPrefs.GetInt("CH3Player") == 1)
        {
            if (PlayerPrefs.GetInt("JustUnlockedCH3") == 1)
                thirdCharacterParticle.SetActive(true);
            else
                thirdCharacterParticle.SetActive(false);

            characterSelectionButton[2].interactable = true;
            thirdCharacterLockedImage.SetActive(false);
            characterSelectionButton[2].onClick.RemoveAllListeners();
            characterSelectionButton[2].onClick.AddListener(SelectCharacter3);
        }
        else if(PlayerPrefs.GetInt("CH2Player") != 1 && PlayerPrefs.GetInt("CH3Player") != 1)
        {
            // Reached only when neither the second nor the third character is owned. The button is
            // disabled and keeps whatever listener it last had.
            characterSelectionButton[2].interactable = false;
            
            thirdCharacterLockedImage.SetActive(true);
        }
        else
        {
            // The second character is owned but the third is not, so the button opens the third
            // character's explain panel.
            characterSelectionButton[2].interactable = true;
            characterSelectionButton[2].onClick.RemoveAllListeners();
            characterSelectionButton[2].onClick.AddListener(ThirdCharacterExplainPanel);
            thirdCharacterLockedImage.SetActive(true);
        }
    }

    /// <summary>
    /// Shows only the chosen character's panel. The three Select methods differ only in which index
    /// stays active.
    /// </summary>
    public void SelectCharacter1()
    {
        characterPanels[0].SetActive(true);
        characterPanels[1].SetActive(false);
        characterPanels[2].SetActive(false);
    }
    public void SelectCharacter2()
    {
        characterPanels[0].SetActive(false);
        characterPanels[1].SetActive(true);
        characterPanels[2].SetActive(false);

        // The value 2 marks the unlock as seen, which turns the particle off on the next Update.
        PlayerPrefs.SetInt("JustUnlockedCH2", 2);
        
    }
    public void SelectCharacter3()
    {
        characterPanels[0].SetActive(false);
        characterPanels[1].SetActive(false);
        characterPanels[2].SetActive(true);

        PlayerPrefs.SetInt("JustUnlockedCH3", 2);
    }

    /// <summary>
    /// Closes every equipment panel in itemSelection and the other explain panel first, so only one
    /// overlay is open at a time.
    /// </summary>
    public void SecondCharacterExplainPanel()
    {
        for (int i = 0; i < itemSelection.bodyEquipmentPanel.Length; i++)
        {
            itemSelection.bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.wingEquipmentPanel.Length; i++)
        {
            itemSelection.wingEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.armorEquipmentPanel.Length; i++)
        {
            itemSelection.armorEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.escortEquipmentPanel.Length; i++)
        {
            itemSelection.escortEquipmentPanel[i].SetActive(false);
        }

        thirdCharacterExplainPanel.SetActive(false);
        secondCharacterExplainPanel.SetActive(true);
    }

    public void ThirdCharacterExplainPanel()
    {
        for (int i = 0; i < itemSelection.bodyEquipmentPanel.Length; i++)
        {
            itemSelection.bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.wingEquipmentPanel.Length; i++)
        {
            itemSelection.wingEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.armorEquipmentPanel.Length; i++)
        {
            itemSelection.armorEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < itemSelection.escortEquipmentPanel.Length; i++)
        {
            itemSelection.escortEquipmentPanel[i].SetActive(false);
        }

        secondCharacterExplainPanel.SetActive(false);
        thirdCharacterExplainPanel.SetActive(true);
    }

    /// <summary>
    /// Sends the request to whichever manager Start found. With neither, no purchase is made, and
    /// the explain panel closes in either case.
    /// </summary>
    public void Purchase2ndCharacter()
    {
        if (iAPManager != null)
            iAPManager.BuyCH2Newton();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyCH2Newton();
        secondCharacterExplainPanel.SetActive(false);
    }
    public void Purchase3rdCharacter()
    {
        if (iAPManager != null)
            iAPManager.BuyCH3Laplace();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyCH3Laplace();
        thirdCharacterExplainPanel.SetActive(false);
    }

    /// <summary>
    /// Like the purchase methods below it, this forwards to the matching manager call and does
    /// nothing when no manager was found.
    /// </summary>
    public void PurchaseBody1Lovelace()
    {
        if (iAPManager != null)
            iAPManager.BuyBody1Lovelace();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody1Lovelace();
    }
    public void PurchaseBody2Archimedes()
    {
        if (iAPManager != null)
            iAPManager.BuyBody2Archimedes();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody2Archimedes();
    }
    public void PurchaseBody3Franklin()
    {
        if (iAPManager != null)
            iAPManager.BuyBody3Franklin();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody3Franklin();
    }
    public void PurchaseBody4Wu()
    {
        if (iAPManager != null)
            iAPManager.BuyBody4Wu();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody4Wu();
    }
    public void PurchaseBody5Germain()
    {
        if (iAPManager != null)
            iAPManager.BuyBody5Germain();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody5Germain();
    }
    public void PurchaseBody6Feynman()
    {
        if (iAPManager != null)
            iAPManager.BuyBody6Feynman();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody6Feynman();
    }
    public void PurchaseBody7Maxwell()
    {
        if (iAPManager != null)
            iAPManager.BuyBody7Maxwell();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody7Maxwell();
    }
    public void PurchaseBody8Einstein()
    {
        if (iAPManager != null)
            iAPManager.BuyBody8Einstein();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody8Einstein();
    }
    public void PurchaseBody9Descartes()
    {
        if (iAPManager != null)
            iAPManager.BuyBody9Descartes();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody9Descartes();
    }
    public void PurchaseBody10Kepler()
    {
        if (iAPManager != null)
            iAPManager.BuyBody10Kepler();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody10Kepler();
    }
    public void PurchaseBody11Planck()
    {
        if (iAPManager != null)
            iAPManager.BuyBody11Planck();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody11Planck();
    }
    public void PurchaseBody12Curie()
    {
        if (iAPManager != null)
            iAPManager.BuyBody12Curie();
        else if (iOSIAPManager != null)
            iOSIAPManager.BuyBody12Curie();
    }
}
