/*
 * Drives the body-item selection screen for three characters. Which body, wing, armor and escort
 * object each character shows comes from integer indices kept in PlayerPrefs, with one key per
 * slot and character ("Body", "CH2Body", "CH3Body" and so on). Update reads those indices back
 * every frame and shows only the matching object in the arrays of whichever character panel is
 * active. Each BodyNClick handler records the clicked item in itemValue and opens that item's
 * equipment panel. The matching BodyNEquipment handler then writes that index for the active
 * character, taking it from any other character that held it, and closes the panel, so a Click
 * must come before its Equipment call.
 */
using UnityEngine;

public partial class ItemSelection : MonoBehaviour
{
    /// <summary>
    /// Index of the last clicked body item. Each Click handler sets it, and the BodyNEquipment
    /// handlers read it to know which bodyEquipmentPanel entry to close, so it carries state from
    /// one button press to the next.
    /// </summary>
    private int itemValue;
    private int pageValue;
    /// <summary>
    /// Display objects for the first character, one per item index. The entry at the index stored
    /// under "Body", "Wing", "Armor" or "Escort" is shown and the rest are hidden.
    /// </summary>
    public GameObject[] characterBody;
    public GameObject[] characterWing;
    public GameObject[] characterArmor;
    public GameObject[] characterEscort;

    /// <summary>
    /// Second character's objects, selected by the CH2Body, CH2Wing, CH2Armor and CH2Escort keys.
    /// </summary>
    public GameObject[] character2Body;
    public GameObject[] character2Wing;
    public GameObject[] character2Armor;
    public GameObject[] character2Escort;

    /// <summary>
    /// Third character's objects, selected by the CH3 keys in the same way.
    /// </summary>
    public GameObject[] character3Body;
    public GameObject[] character3Wing;
    public GameObject[] character3Armor;
    public GameObject[] character3Escort;

    /// <summary>
    /// Equipment panels indexed by item number. A BodyNClick opens bodyEquipmentPanel[N] and closes
    /// every other entry in all four arrays, so at most one of these panels is open after a click.
    /// </summary>
    public GameObject[] bodyEquipmentPanel;
    public GameObject[] wingEquipmentPanel;
    public GameObject[] armorEquipmentPanel;
    public GameObject[] escortEquipmentPanel;

    /// <summary>
    /// Holds the CharacterPanel component whose characterPanels[0], [1] and [2] decide which
    /// character every method here reads and writes. They map to the unprefixed keys, the CH2 keys
    /// and the CH3 keys.
    /// </summary>
    public GameObject characterPanel;
    
    /// <summary>
    /// Runs every frame and reapplies the stored indices, so an index written to PlayerPrefs
    /// anywhere shows up on the next frame. Each of the four slot blocks tests the panels in order
    /// 0, 1, 2 and uses the first active one; if none is active, no object changes.
    /// </summary>
    private void Update()
    {
        // Body slot. PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows entry
        // 0, and a stored index at or beyond the array length leaves every entry hidden. Example:
        // Body = 2 with four objects shows characterBody[2] and hides 0, 1 and 3.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Second character, CH2Body key; this branch runs only when panel 0 is inactive and
            // panel 1 is active.
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Third character, CH3Body key; reached only when panels 0 and 1 are both inactive.
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Wing slot, with the same selection rule as the body block and the Wing, CH2Wing and
        // CH3Wing keys. The active panel is looked up again here rather than reused from the block
        // above.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterWing.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Wing"))
                {
                    characterWing[i].SetActive(true);
                }
                else
                {
                    characterWing[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Wing.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Wing"))
                {
                    character2Wing[i].SetActive(true);
                }
                else
                {
                    character2Wing[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Wing.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Wing"))
                {
                    character3Wing[i].SetActive(true);
                }
                else
                {
                    character3Wing[i].SetActive(false);
                }
            }
        }

        // Armor slot, using the Armor, CH2Armor and CH3Armor keys.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterArmor.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Armor.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Armor.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }
        }

        // Escort slot, using the Escort, CH2Escort and CH3Escort keys. Every non-matching entry is
        // hidden, so at most one escort object per character is visible.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterEscort.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Escort.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Escort.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Selects body index 0 for the active character without opening a panel or taking the item
    /// from anyone else, so several characters can hold 0 at once. Index 0 is also the value the
    /// Equipment handlers leave on a character whose item was taken.
    /// </summary>
    public void Body0Click()
    {
        itemValue = 0;

        // Writes only the active character's key. If no panel is active, nothing is stored, and
        // the object loop below changes nothing.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            PlayerPrefs.SetInt("Body", 0);
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            PlayerPrefs.SetInt("CH2Body", 0);
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            PlayerPrefs.SetInt("CH3Body", 0);
        }
        
        // Shows entry 0 and hides the rest at once instead of waiting for Update's next pass.
        for(int i = 0; i < characterBody.Length; i++)
        {
            if(i == itemValue)
            {
                if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
                {
                    characterBody[i].SetActive(true);
                }
                else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
                {
                    character2Body[i].SetActive(true);
                }
                else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
                {
                    character3Body[i].SetActive(true);
                }
            }
            else
            {
                if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
                {
                    characterBody[i].SetActive(false);
                }
                else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
                {
                    character2Body[i].SetActive(false);
                }
                else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Closes every equipment panel in all four slot arrays, since index 0 is applied directly
        // without a panel.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }
    }

    /// <summary>
    /// First step of equipping body item 1: records 1 in itemValue and opens only
    /// bodyEquipmentPanel[1]. The PlayerPrefs index itself is not written until Body1Equipment
    /// runs.
    /// </summary>
    public void Body1Click()
    {
        itemValue = 1;

        // With itemValue = 1 and three body panels, entry 1 is shown and entries 0 and 2 are
        // hidden; if the array has fewer than two entries, every body panel is hidden.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        // Wing, armor and escort panels are closed so that only the body panel just opened stays
        // up.
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Stores 2 under this item's JustUnlocked key on every click. This class writes that key
        // here and never reads it.
        PlayerPrefs.SetInt("JustUnlockedLovelace", 2);
    }

    /// <summary>
    /// Equips body item 1 on the active character. The other characters are checked in a fixed
    /// order, and the first one found holding 1 is reset to 0, so the item moves rather than being
    /// shared.
    /// </summary>
    public void Body1Equipment()
    {
        // Example: panel 0 active, Body = 3, CH2Body = 1, CH3Body = 0. The first branch sets Body
        // = 1 and CH2Body = 0, so character 2 falls back to body 0.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("CH2Body") == 1)
            {
                PlayerPrefs.SetInt("Body", 1);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 1)
            {
                PlayerPrefs.SetInt("Body", 1);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                // No other character holds item 1, so it is simply assigned.
                PlayerPrefs.SetInt("Body", 1);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 active: the first character's key is checked before the third's.
            if(PlayerPrefs.GetInt("Body") == 1)
            {
                PlayerPrefs.SetInt("CH2Body", 1);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 1)
            {
                PlayerPrefs.SetInt("CH2Body", 1);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Body", 1);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 active: the first character's key is checked, then the second's.
            if(PlayerPrefs.GetInt("Body") == 1)
            {
                PlayerPrefs.SetInt("CH3Body", 1);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH2Body") == 1)
            {
                PlayerPrefs.SetInt("CH3Body", 1);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Body", 1);
            }
        }

        // Refreshes the active character's body objects straight away from the value just written,
        // instead of waiting for Update.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Closes only the panel at itemValue, so this relies on Body1Click having been the last
        // handler to set itemValue.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                Debug.Log("Inside the set false, and the item value is" + itemValue);
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same flow as Body1Click for item 2: itemValue becomes 2, only bodyEquipmentPanel[2] opens,
    /// and every wing, armor and escort panel closes.
    /// </summary>
    public void Body2Click()
    {
        itemValue = 2;

        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Overwritten with 2 on every click of item 2; its current value is not checked first.
        PlayerPrefs.SetInt("JustUnlockedArchimedes", 2);
    }

    /// <summary>
    /// Equips body item 2 on the active character, taking it from whichever other character is
    /// first found holding 2 in check order.
    /// </summary>
    public void Body2Equipment()
    {
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Example: panel 0 active, CH2Body = 0, CH3Body = 2. The first test fails, and the
            // second sets Body = 2 and CH3Body = 0.
            if(PlayerPrefs.GetInt("CH2Body") == 2)
            {
                PlayerPrefs.SetInt("Body", 2);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 2)
            {
                PlayerPrefs.SetInt("Body", 2);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Body", 2);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 active, example: Body = 2 and CH3Body = 4. Body is set to 0 and CH2Body
            // to 2, while CH3Body stays 4.
            if(PlayerPrefs.GetInt("Body") == 2)
            {
                PlayerPrefs.SetInt("CH2Body", 2);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 2)
            {
                PlayerPrefs.SetInt("CH2Body", 2);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Body", 2);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("Body") == 2)
            {
                PlayerPrefs.SetInt("CH3Body", 2);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH2Body") == 2)
            {
                PlayerPrefs.SetInt("CH3Body", 2);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Body", 2);
            }
        }

        // The refresh reads the key back from PlayerPrefs, so it shows exactly the stored index,
        // here 2.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Closes bodyEquipmentPanel[2] while itemValue is still 2 from Body2Click; the other body
        // panels keep their state.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                Debug.Log("Inside the set false, and the item value is" + itemValue);
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the panel for body item 3 after storing 3 in itemValue. Which character is active does
    /// not matter here, only in Body3Equipment.
    /// </summary>
    public void Body3Click()
    {
        itemValue = 3;

        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Sets item 3's JustUnlocked key to 2.
        PlayerPrefs.SetInt("JustUnlockedFranklin", 2);
    }

    /// <summary>
    /// Same move-or-assign rule for index 3. Because the reset value is always 0, the character
    /// losing item 3 ends up with body 0, not with whatever it held before.
    /// </summary>
    public void Body3Equipment()
    {
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Character 1 active: the second character's key is checked first, then the third's.
            if(PlayerPrefs.GetInt("CH2Body") == 3)
            {
                PlayerPrefs.SetInt("Body", 3);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 3)
            {
                PlayerPrefs.SetInt("Body", 3);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Body", 3);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("Body") == 3)
            {
                PlayerPrefs.SetInt("CH2Body", 3);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 3)
            {
                PlayerPrefs.SetInt("CH2Body", 3);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Body", 3);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 active, example: Body = 0 and CH2Body = 3 give CH3Body = 3 and CH2Body =
            // 0.
            if(PlayerPrefs.GetInt("Body") == 3)
            {
                PlayerPrefs.SetInt("CH3Body", 3);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH2Body") == 3)
            {
                PlayerPrefs.SetInt("CH3Body", 3);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Body", 3);
            }
        }

        // Updates only the active character's objects. A character whose key was just reset keeps
        // showing its old object until its own panel becomes active and Update reapplies its key.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // With itemValue 3, bodyEquipmentPanel[3] closes. If itemValue is outside the array range,
        // the loop matches nothing and no panel closes.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                Debug.Log("Inside the set false, and the item value is" + itemValue);
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the panel for body item 4; with fewer than five body panels, nothing opens and all
    /// body panels close.
    /// </summary>
    public void Body4Click()
    {
        itemValue = 4;

        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Stores 2 under item 4's JustUnlocked key.
        PlayerPrefs.SetInt("JustUnlockedWu", 2);
    }

    /// <summary>
    /// Equips index 4 on the active character. When no character panel is active, no branch runs,
    /// so nothing is stored, no object changes, and only the panel close at the end takes effect.
    /// </summary>
    public void Body4Equipment()
    {
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("CH2Body") == 4)
            {
                PlayerPrefs.SetInt("Body", 4);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 4)
            {
                PlayerPrefs.SetInt("Body", 4);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Body", 4);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 active: the first character's key is tested before the third's.
            if(PlayerPrefs.GetInt("Body") == 4)
            {
                PlayerPrefs.SetInt("CH2Body", 4);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 4)
            {
                PlayerPrefs.SetInt("CH2Body", 4);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Body", 4);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("Body") == 4)
            {
                PlayerPrefs.SetInt("CH3Body", 4);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH2Body") == 4)
            {
                PlayerPrefs.SetInt("CH3Body", 4);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Body", 4);
            }
        }

        // Same refresh as in the other Equipment handlers, picking the Body, CH2Body or CH3Body
        // objects by the active panel.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Closes the panel opened by Body4Click; since that click closed every other equipment
        // panel, none stays open if it was the last handler run.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                Debug.Log("Inside the set false, and the item value is" + itemValue);
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Item 5 version of the Click step: itemValue becomes 5 and only bodyEquipmentPanel[5] stays
    /// open.
    /// </summary>
    public void Body5Click()
    {
        itemValue = 5;

        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Stores 2 under item 5's JustUnlocked key.
        PlayerPrefs.SetInt("JustUnlockedGermain", 2);
    }

    /// <summary>
    /// Equips index 5, moving it off another character that held it; that character's key becomes
    /// 0.
    /// </summary>
    public void Body5Equipment()
    {
        // Example: panel 0 active, Body = 1, CH2Body = 5. Body becomes 5 and CH2Body becomes 0, so
        // character 1 no longer shows item 1.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("CH2Body") == 5)
            {
                PlayerPrefs.SetInt("Body", 5);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 5)
            {
                PlayerPrefs.SetInt("Body", 5);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Body", 5);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            if(PlayerPrefs.GetInt("Body") == 5)
            {
                PlayerPrefs.SetInt("CH2Body", 5);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH3Body") == 5)
            {
                PlayerPrefs.SetInt("CH2Body", 5);
                PlayerPrefs.SetInt("CH3Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Body", 5);
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 active: if the first character holds 5, its key is cleared and the
            // second character's key is not examined.
            if(PlayerPrefs.GetInt("Body") == 5)
            {
                PlayerPrefs.SetInt("CH3Body", 5);
                PlayerPrefs.SetInt("Body", 0);
            }
            else if(PlayerPrefs.GetInt("CH2Body") == 5)
            {
                PlayerPrefs.SetInt("CH3Body", 5);
                PlayerPrefs.SetInt("CH2Body", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Body", 5);
            }
        }

        // Shows the newly stored index at once for whichever character is active.
        if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for(int i = 0; i < characterBody.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("Body"))
                {
                    characterBody[i].SetActive(true);
                }
                else
                {
                    characterBody[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for(int i = 0; i < character2Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH2Body"))
                {
                    character2Body[i].SetActive(true);
                }
                else
                {
                    character2Body[i].SetActive(false);
                }
            }
        }
        else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for(int i = 0; i < character3Body.Length; i++)
            {
                if(i == PlayerPrefs.GetInt("CH3Body"))
                {
                    character3Body[i].SetActive(true);
                }
                else
                {
                    character3Body[i].SetActive(false);
                }
            }
        }

        // Closes bodyEquipmentPanel[5] while itemValue is still 5.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                Debug.Log("Inside the set false, and the item value is" + itemValue);
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the panel for body item 6 and stores 6 in itemValue, closing every other equipment
    /// panel.
    /// </summary>
    public void Body6Click()
    {
        itemValue = 6;
        
        // Example with seven body panels: entry 6 is shown and entries 0 to 5 are hidden.
        for(int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            if(i == itemValue)
            {
                bodyEquipmentPanel[i].SetActive(true);
            }
            else
            {
                bodyEquipmentPanel[i].SetActive(false);
            }
        }
        for(int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }
        for(int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }

        // Stores 2 under item 6's JustUnlocked key; like the other Click handlers, it writes no
        // body index.
        PlayerPrefs.SetInt("JustUnlockedFeynman", 2);
    }
}
