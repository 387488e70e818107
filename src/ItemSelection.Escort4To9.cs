/*
 * Handles escorts 4 through 9 on an equipment screen: each EscortNClick opens that escort's detail
 * panel, and each EscortNEquipment gives the escort to whichever of three characters is on screen.
 * The characters store their chosen escort index in the PlayerPrefs keys "Escort", "CH2Escort" and
 * "CH3Escort", where -1 means none. An assignment takes the escort away from another character
 * that held it, so one index sits under at most one key after the move. Equipment closes the panel
 * named by the shared itemValue field, so it expects the matching Click to have run first. After
 * storing, it toggles the active character's escort objects so that only the stored index shows.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ItemSelection : MonoBehaviour
{
    /// <summary>
    /// Stores escort 4 for the character whose panel is showing, keeps it off the other two,
    /// refreshes that character's escort objects, then closes detail panel itemValue.
    /// </summary>
    public void Escort4Equipment()
    {
        // The first active panel, checked in order 0, 1, 2, decides which character receives the
        // escort. If none is active, no key is written and no escort object changes, and only the
        // panel close at the end runs.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            
            // Taking escort 4 from character 2 or 3 sets that key to -1. Only the first match in
            // this order is cleared, so if both CH2Escort and CH3Escort held 4, CH3Escort would
            // keep it. Example: Escort = 1 and CH2Escort = 4 become Escort = 4 and CH2Escort = -1.
            if (PlayerPrefs.GetInt("CH2Escort") == 4)
            {
                PlayerPrefs.SetInt("Escort", 4);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 4)
            {
                PlayerPrefs.SetInt("Escort", 4);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                // No other character holds 4, so the previous value of Escort is simply
                // overwritten; the escort it named becomes free.
                PlayerPrefs.SetInt("Escort", 4);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
           
            // Character 2 is on screen: the same move, taking 4 from "Escort" first, then from
            // "CH3Escort".
            if (PlayerPrefs.GetInt("Escort") == 4)
            {
                PlayerPrefs.SetInt("CH2Escort", 4);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 4)
            {
                PlayerPrefs.SetInt("CH2Escort", 4);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 4);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
           
            // Character 3 is on screen: the check order here is character 1, then character 2.
            if (PlayerPrefs.GetInt("Escort") == 4)
            {
                PlayerPrefs.SetInt("CH3Escort", 4);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 4)
            {
                PlayerPrefs.SetInt("CH3Escort", 4);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 4);
            }
        }

        // The panel state is read again instead of reusing the branch above. Nothing between the
        // two checks changes it, so the same character is picked. Only that character's array is
        // refreshed; a character whose key was just set to -1 keeps its objects as they were.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                // The key was just set to 4, so exactly index 4 is shown and the rest hidden. If
                // the array has 4 or fewer entries, no i matches and every object is hidden.
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }

        



        // Closes whichever detail panel the last Click call chose through itemValue, not
        // necessarily index 4. If itemValue is negative or past the end, nothing is hidden.
        for (int i=0;i  < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }

        
    }

    /// <summary>
    /// Opens escort 5's detail panel. It sets itemValue, which Escort5Equipment later reads to
    /// close the panel.
    /// </summary>
    public void Escort5Click()
    {
        itemValue = 5;
        // Only index 5 stays on. With 5 or fewer entries, no index matches and every escort panel
        // is hidden.
        for (int i = 0; i < (escortEquipmentPanel.Length); i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
        // Hides every body, wing and armor detail panel so they do not show next to the escort
        // one.
        for (int i = 0; i < (bodyEquipmentPanel.Length); i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (wingEquipmentPanel.Length); i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (armorEquipmentPanel.Length); i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Writes 2, the same value ItemTypeSelection writes to its JustUnlocked keys while that
        // category's panel is open. There, 1 shows a particle and 2 hides it.
        PlayerPrefs.SetInt("JustUnlockedEscort5", 2);

    }
    /// <summary>
    /// Same steps as Escort4Equipment with index 5: store 5 under the active character's key, clear
    /// it from one other character, refresh the active character's objects, then close panel
    /// itemValue.
    /// </summary>
    public void Escort5Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            // Example: CH3Escort = 5 fails this test, so the next branch sets Escort = 5 and
            // CH3Escort = -1.
            if (PlayerPrefs.GetInt("CH2Escort") == 5)
            {
                PlayerPrefs.SetInt("Escort", 5);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 5)
            {
                PlayerPrefs.SetInt("Escort", 5);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 5);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            
            // Example: Escort = 5 gives CH2Escort = 5 and Escort = -1. The CH3Escort check is
            // skipped once this matches.
            if (PlayerPrefs.GetInt("Escort") == 5)
            {
                PlayerPrefs.SetInt("CH2Escort", 5);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 5)
            {
                PlayerPrefs.SetInt("CH2Escort", 5);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 5);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("Escort") == 5)
            {
                PlayerPrefs.SetInt("CH3Escort", 5);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 5)
            {
                PlayerPrefs.SetInt("CH3Escort", 5);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 5);
            }
        }

        // Same character as the store above, since no panel state changes in between.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                // A missing key reads as 0 from PlayerPrefs.GetInt, but here CH2Escort was just
                // written as 5.
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }





        // Index comes from itemValue, so calling this without Escort5Click first closes whatever
        // panel was last opened.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens escort 6's detail panel, hides every escort panel except index 6 and every body, wing
    /// and armor panel, and records 6 in itemValue for Escort6Equipment.
    /// </summary>
    public void Escort6Click()
    {
        itemValue = 6;
        for (int i = 0; i < (escortEquipmentPanel.Length); i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
        for (int i = 0; i < (bodyEquipmentPanel.Length); i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (wingEquipmentPanel.Length); i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (armorEquipmentPanel.Length); i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Marks escort 6 with 2, the same value ItemTypeSelection uses for a category that has
        // been opened.
        PlayerPrefs.SetInt("JustUnlockedEscort6", 2);

    }
    /// <summary>
    /// Gives escort 6 to the character on screen; the keys, branch order and clearing rules match
    /// Escort4Equipment with 6 in place of 4.
    /// </summary>
    public void Escort6Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            // Character 1 takes 6: whichever of CH2Escort or CH3Escort is found holding 6 first is
            // set to -1.
            if (PlayerPrefs.GetInt("CH2Escort") == 6)
            {
                PlayerPrefs.SetInt("Escort", 6);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 6)
            {
                PlayerPrefs.SetInt("Escort", 6);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 6);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("Escort") == 6)
            {
                PlayerPrefs.SetInt("CH2Escort", 6);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 6)
            {
                PlayerPrefs.SetInt("CH2Escort", 6);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 6);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            
            // Example: with character 3 on screen, CH2Escort = 6 and Escort = 2, this test fails,
            // the next branch matches, and the result is CH3Escort = 6, CH2Escort = -1, Escort =
            // 2.
            if (PlayerPrefs.GetInt("Escort") == 6)
            {
                PlayerPrefs.SetInt("CH3Escort", 6);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 6)
            {
                PlayerPrefs.SetInt("CH3Escort", 6);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 6);
            }
        }

        // Shows only character 1's, 2's or 3's escort object at the stored index; the other
        // characters' objects are not touched.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }





        // Closes the detail panel named by itemValue, which is 6 after Escort6Click.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens escort 7's panel: sets itemValue to 7, turns on only escort panel 7 and hides every
    /// body, wing and armor panel.
    /// </summary>
    public void Escort7Click()
    {
        itemValue = 7;
        for (int i = 0; i < (escortEquipmentPanel.Length); i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
        for (int i = 0; i < (bodyEquipmentPanel.Length); i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (wingEquipmentPanel.Length); i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (armorEquipmentPanel.Length); i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Writes 2 to escort 7's JustUnlocked key, the value ItemTypeSelection also uses for a
        // category that has been opened.
        PlayerPrefs.SetInt("JustUnlockedEscort7", 2);

    }
    /// <summary>
    /// Assigns escort 7 the same way as Escort4Equipment, using index 7.
    /// </summary>
    public void Escort7Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("CH2Escort") == 7)
            {
                PlayerPrefs.SetInt("Escort", 7);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 7)
            {
                PlayerPrefs.SetInt("Escort", 7);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 7);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            
            // Character 2 takes 7 from character 1 first; only when "Escort" does not hold 7 is
            // "CH3Escort" checked.
            if (PlayerPrefs.GetInt("Escort") == 7)
            {
                PlayerPrefs.SetInt("CH2Escort", 7);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 7)
            {
                PlayerPrefs.SetInt("CH2Escort", 7);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 7);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("Escort") == 7)
            {
                PlayerPrefs.SetInt("CH3Escort", 7);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 7)
            {
                PlayerPrefs.SetInt("CH3Escort", 7);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 7);
            }
        }

        // With 7 stored, index 7 of the active character's array is shown. If that array has 7 or
        // fewer entries, nothing shows.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }





        // The escort panel opened by Escort7Click is hidden again once the choice is stored.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens escort 8's detail panel and closes all others, including the escort panels.
    /// </summary>
    public void Escort8Click()
    {
        // Read by Escort8Equipment's final loop to decide which panel to close.
        itemValue = 8;
        for (int i = 0; i < (escortEquipmentPanel.Length); i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
        for (int i = 0; i < (bodyEquipmentPanel.Length); i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (wingEquipmentPanel.Length); i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (armorEquipmentPanel.Length); i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Writes 2 to escort 8's JustUnlocked key, the value ItemTypeSelection uses for a category
        // that has been opened.
        PlayerPrefs.SetInt("JustUnlockedEscort8", 2);

    }
    /// <summary>
    /// Same assignment steps as Escort4Equipment with index 8.
    /// </summary>
    public void Escort8Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("CH2Escort") == 8)
            {
                PlayerPrefs.SetInt("Escort", 8);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 8)
            {
                PlayerPrefs.SetInt("Escort", 8);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 8);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            
            // Example: Escort = 8 and CH3Escort = 8 at once would leave CH3Escort unchanged,
            // because only this first branch runs.
            if (PlayerPrefs.GetInt("Escort") == 8)
            {
                PlayerPrefs.SetInt("CH2Escort", 8);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 8)
            {
                PlayerPrefs.SetInt("CH2Escort", 8);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 8);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("Escort") == 8)
            {
                PlayerPrefs.SetInt("CH3Escort", 8);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 8)
            {
                PlayerPrefs.SetInt("CH3Escort", 8);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 8);
            }
        }

        // The refresh uses the value just written, so the shown object matches index 8 for the
        // active character.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }





        // Closes panel itemValue, normally 8 after Escort8Click.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens escort 9's detail panel, hides all other escort, body, wing and armor panels, and sets
    /// itemValue to 9.
    /// </summary>
    public void Escort9Click()
    {
        itemValue = 9;
        for (int i = 0; i < (escortEquipmentPanel.Length); i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
        for (int i = 0; i < (bodyEquipmentPanel.Length); i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (wingEquipmentPanel.Length); i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < (armorEquipmentPanel.Length); i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Writes 2 to escort 9's JustUnlocked key, the value ItemTypeSelection uses for a category
        // that has been opened.
        PlayerPrefs.SetInt("JustUnlockedEscort9", 2);

    }
    /// <summary>
    /// Assigns escort 9 to the character on screen, moving it from one other character if it was
    /// there; otherwise the same as Escort4Equipment.
    /// </summary>
    public void Escort9Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("CH2Escort") == 9)
            {
                PlayerPrefs.SetInt("Escort", 9);
                PlayerPrefs.SetInt("CH2Escort", -1);
                
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 9)
            {
                PlayerPrefs.SetInt("Escort", 9);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 9);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            
            if (PlayerPrefs.GetInt("Escort") == 9)
            {
                PlayerPrefs.SetInt("CH2Escort", 9);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 9)
            {
                PlayerPrefs.SetInt("CH2Escort", 9);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 9);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            
            // Character 3 takes 9; character 1's key is checked before character 2's.
            if (PlayerPrefs.GetInt("Escort") == 9)
            {
                PlayerPrefs.SetInt("CH3Escort", 9);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 9)
            {
                PlayerPrefs.SetInt("CH3Escort", 9);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 9);
            }
        }

        // If no character panel is active, none of these branches runs and no escort object
        // changes.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }





        // Last step for escort 9: the detail panel named by itemValue is closed.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        }
    }
}
