/*
 * Handles taps on the equipment screen for armor items 10 to 12 and escort items 0 to 4, for three
 * characters. Each character's choice is kept in PlayerPrefs: "Armor", "CH2Armor" and "CH3Armor"
 * for armor, and "Escort", "CH2Escort" and "CH3Escort" for escorts. Each click method stores the
 * item index in the shared itemValue field, shows only that item's detail panel and hides every
 * panel of the other categories. The matching equipment method gives the item to the character
 * whose panel is active and takes it from another character that held it. It then redraws that
 * character's item objects from the stored value and hides the detail panel that itemValue names,
 * so each equip call relies on its own click having run just before.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ItemSelection : MonoBehaviour
{
    /// <summary>
    /// Gives armor 10 to the active character, clearing it from one other holder. Writes happen
    /// first and the redraw reads them back from PlayerPrefs, so the shown object always matches
    /// the saved key. If no character panel is active, nothing is stored or redrawn, and only the
    /// detail panel is hidden.
    /// </summary>
    public void Armor10Equipment()
    {
        // The panels are tested in the order 0, 1, 2, and the first active one wins, so if two
        // panels were active at once only panel 0 (or 1) would be served.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // The first character's key is plain "Armor". CH2 is checked before CH3, so if both
            // somehow held 10 only CH2 would be reset.
            if (PlayerPrefs.GetInt("CH2Armor") == 10)
            {
                PlayerPrefs.SetInt("Armor", 10);
                // The character losing the item falls back to armor index 0, not to an empty
                // value. Its own objects are not redrawn here, only the active character's are.
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 10)
            {
                PlayerPrefs.SetInt("Armor", 10);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                // No other character held armor 10, so the active one just takes it and nobody
                // else's key changes.
                PlayerPrefs.SetInt("Armor", 10);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // The same move for the second character: it takes 10 from "Armor" or "CH3Armor",
            // whichever matches first. For example, with Armor = 10 the result is CH2Armor = 10
            // and Armor = 0.
            if (PlayerPrefs.GetInt("Armor") == 10)
            {
                PlayerPrefs.SetInt("CH2Armor", 10);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 10)
            {
                PlayerPrefs.SetInt("CH2Armor", 10);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 10);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The same move for the third character, which takes 10 from "Armor" before looking at
            // "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 10)
            {
                PlayerPrefs.SetInt("CH3Armor", 10);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 10)
            {
                PlayerPrefs.SetInt("CH3Armor", 10);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 10);
            }
        }

        // This second panel test repeats the first so the redraw uses the same character whose key
        // was just written.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Shows exactly the object whose index equals the stored value and turns off all the
            // others. If the value is at or past the array length (10 with a length of 10), every
            // armor object ends up off.
            for (int i = 0; i < characterArmor.Length; i++)
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
        }

        // This hides only the detail panel at itemValue, which the armor click set. If another
        // click ran in between, a different index is hidden and the armor 10 panel stays open.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
    }

    /// <summary>
    /// Opens the detail panel for armor 11 and closes every other detail panel, leaving the choice
    /// of equipping to Armor11Equipment.
    /// </summary>
    public void Armor11Click()
    {

        // Stored for the later equip call, which hides the panel at this index.
        itemValue = 11;
        // Only index 11 is turned on. If the armor panel array has 11 or fewer entries, all of
        // them end up off.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        // The body, wing and escort detail panels are all closed, so only one item's panel can be
        // open on screen.
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }
    }

    /// <summary>
    /// Works like Armor10Equipment with the value 11: store it for the active character, clear it
    /// from one other holder, redraw, then hide the detail panel.
    /// </summary>
    public void Armor11Equipment()
    {

        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // For the first character, CH2Armor is tested before CH3Armor, and the holder that
            // matches falls back to index 0.
            if (PlayerPrefs.GetInt("CH2Armor") == 11)
            {
                PlayerPrefs.SetInt("Armor", 11);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 11)
            {
                PlayerPrefs.SetInt("Armor", 11);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 11);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // The second character takes 11 from "Armor" before "CH3Armor". The else branch only
            // writes its own key.
            if (PlayerPrefs.GetInt("Armor") == 11)
            {
                PlayerPrefs.SetInt("CH2Armor", 11);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 11)
            {
                PlayerPrefs.SetInt("CH2Armor", 11);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 11);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The third character takes 11 from "Armor" before "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 11)
            {
                PlayerPrefs.SetInt("CH3Armor", 11);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 11)
            {
                PlayerPrefs.SetInt("CH3Armor", 11);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 11);
            }
        }

        // The redraw covers the active character only. A character that just lost armor 11 keeps
        // its old object active until its own view is refreshed elsewhere.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // For example, with Armor = 11, index 11 is switched on and indices 0 to 10 and any
            // past 11 are switched off.
            for (int i = 0; i < characterArmor.Length; i++)
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
        }


        // Closes the armor 11 panel only if itemValue is still 11 from Armor11Click.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }

    }

    /// <summary>
    /// Opens the detail panel for armor 12 and closes all body, wing and escort panels.
    /// </summary>
    public void Armor12Click()
    {

        itemValue = 12;
        // With itemValue = 12, only the thirteenth armor panel is shown, and a shorter array
        // leaves none visible.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
        {
            escortEquipmentPanel[i].SetActive(false);
        }
    }

    /// <summary>
    /// Same store, clear, redraw and hide steps as the other armor equip methods, this time with
    /// the value 12.
    /// </summary>
    public void Armor12Equipment()
    {

        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // A character that gives up armor 12 is set to 0, which is also what GetInt returns
            // for a key that was never saved.
            if (PlayerPrefs.GetInt("CH2Armor") == 12)
            {
                PlayerPrefs.SetInt("Armor", 12);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 12)
            {
                PlayerPrefs.SetInt("Armor", 12);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 12);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // The second character: "Armor" is checked first, then "CH3Armor".
            if (PlayerPrefs.GetInt("Armor") == 12)
            {
                PlayerPrefs.SetInt("CH2Armor", 12);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 12)
            {
                PlayerPrefs.SetInt("CH2Armor", 12);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 12);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The third character: "Armor" is checked first, then "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 12)
            {
                PlayerPrefs.SetInt("CH3Armor", 12);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 12)
            {
                PlayerPrefs.SetInt("CH3Armor", 12);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 12);
            }
        }

        // The redraw reads the value back from PlayerPrefs on every loop pass instead of keeping a
        // local copy.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
        }

        // Relies on itemValue still being 12 from Armor12Click.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }


    }

    /// <summary>
    /// Opens the detail panel for escort 0, closes the body, wing and armor panels, and writes the
    /// unlock key for this escort.
    /// </summary>
    public void Escort0Click()
    {

        // Escort indices start at 0, so this value points at the first escort panel.
        itemValue = 0;
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        // The armor panels are all turned off here, which also closes any armor panel left open by
        // an earlier armor click.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }


        // Written on every click, not only the first, so after any opening of this panel the key
        // holds 2.
        PlayerPrefs.SetInt("JustUnlockedEscort0", 2);
    }

    /// <summary>
    /// Gives escort 0 to the active character and removes it from one other holder. Unlike armor, a
    /// cleared escort key is set to -1, and it then matches no object index.
    /// </summary>
    public void Escort0Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // GetInt returns 0 for a key that was never saved. So a second character with no
            // stored escort also passes this test, and its key is then written as -1.
            if (PlayerPrefs.GetInt("CH2Escort") == 0)
            {
                PlayerPrefs.SetInt("Escort", 0);
                // -1 equals no loop index, so when this character's escorts are redrawn every
                // escort object is turned off.
                PlayerPrefs.SetInt("CH2Escort", -1);

            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 0)
            {
                PlayerPrefs.SetInt("Escort", 0);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 0);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // The second character takes escort 0 from "Escort" or "CH3Escort", and the matched
            // key becomes -1.
            if (PlayerPrefs.GetInt("Escort") == 0)
            {
                PlayerPrefs.SetInt("CH2Escort", 0);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 0)
            {
                PlayerPrefs.SetInt("CH2Escort", 0);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 0);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The third character takes escort 0 from "Escort" first, then from "CH2Escort".
            if (PlayerPrefs.GetInt("Escort") == 0)
            {
                PlayerPrefs.SetInt("CH3Escort", 0);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 0)
            {
                PlayerPrefs.SetInt("CH3Escort", 0);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 0);
            }
        }

        // Writes 0 to the active character's key again. Whichever branch ran above, the redraw
        // below reads 0.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            PlayerPrefs.SetInt("Escort", 0);
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            PlayerPrefs.SetInt("CH2Escort", 0);
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            PlayerPrefs.SetInt("CH3Escort", 0);
        }

        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Turns on escort object 0 for the active character and turns off all the others. An
            // empty array leaves nothing to change.
            for (int i = 0; i < characterEscort.Length; i++)
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
        }

        // Closes the escort detail panel at itemValue, which is 0 only if Escort0Click was the
        // last click.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }


    }

    /// <summary>
    /// Opens the detail panel for escort 1, closing every body, wing and armor panel.
    /// </summary>
    public void Escort1Click()
    {

        // Read later by Escort1Equipment to choose which escort panel to close.
        itemValue = 1;
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }


        // Sets this escort's unlock key to 2 every time its panel opens.
        PlayerPrefs.SetInt("JustUnlockedEscort1", 2);
    }

    /// <summary>
    /// Equips escort 1 for the active character. The other holder, if any, is set to -1, so none of
    /// that character's escort objects would match when it is redrawn.
    /// </summary>
    public void Escort1Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // First character: a CH2Escort of 1 is moved over before CH3Escort is looked at.
            if (PlayerPrefs.GetInt("CH2Escort") == 1)
            {
                PlayerPrefs.SetInt("Escort", 1);
                PlayerPrefs.SetInt("CH2Escort", -1);


            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 1)
            {
                PlayerPrefs.SetInt("Escort", 1);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 1);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Second character: for example, with Escort = 1 the result is CH2Escort = 1 and
            // Escort = -1.
            if (PlayerPrefs.GetInt("Escort") == 1)
            {
                PlayerPrefs.SetInt("CH2Escort", 1);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 1)
            {
                PlayerPrefs.SetInt("CH2Escort", 1);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 1);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Third character: it takes escort 1 from "Escort" first, then "CH2Escort".
            if (PlayerPrefs.GetInt("Escort") == 1)
            {
                PlayerPrefs.SetInt("CH3Escort", 1);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 1)
            {
                PlayerPrefs.SetInt("CH3Escort", 1);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 1);
            }
        }



        // Only the active character's escorts are redrawn, and the object at the stored index 1 is
        // the one left on.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
        }

        // Hides the escort panel at itemValue, which is expected to be 1 from Escort1Click.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }


    }


    /// <summary>
    /// Opens the detail panel for escort 2, hiding all other escort panels and every body, wing and
    /// armor panel.
    /// </summary>
    public void Escort2Click()
    {

        itemValue = 2;
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Sets the unlock key for escort 2 to 2 on each click.
        PlayerPrefs.SetInt("JustUnlockedEscort2", 2);


    }

    /// <summary>
    /// Same store, clear, redraw and hide steps as Escort1Equipment, using the value 2.
    /// </summary>
    public void Escort2Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // First character: CH2Escort is tested before CH3Escort, and the holder that matches
            // becomes -1.
            if (PlayerPrefs.GetInt("CH2Escort") == 2)
            {
                PlayerPrefs.SetInt("Escort", 2);
                PlayerPrefs.SetInt("CH2Escort", -1);


            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 2)
            {
                PlayerPrefs.SetInt("Escort", 2);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 2);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Second character: it takes escort 2 from "Escort", then from "CH3Escort".
            if (PlayerPrefs.GetInt("Escort") == 2)
            {
                PlayerPrefs.SetInt("CH2Escort", 2);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 2)
            {
                PlayerPrefs.SetInt("CH2Escort", 2);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 2);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Third character: it takes escort 2 from "Escort", then from "CH2Escort".
            if (PlayerPrefs.GetInt("Escort") == 2)
            {
                PlayerPrefs.SetInt("CH3Escort", 2);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 2)
            {
                PlayerPrefs.SetInt("CH3Escort", 2);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 2);
            }
        }

        // If the escort array has only 2 entries or fewer, index 2 is never reached and every
        // escort object is turned off.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
        }

        // Closes the escort 2 panel only while itemValue is still 2.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }


    }



    /// <summary>
    /// Opens the detail panel for escort 3 and closes every other category's detail panels.
    /// </summary>
    public void Escort3Click()
    {

        itemValue = 3;
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Sets escort 3's unlock key to 2 every time its panel opens.
        PlayerPrefs.SetInt("JustUnlockedEscort3", 2);

    }

    /// <summary>
    /// Equips escort 3. The character that held it before has its key set to -1, and the active
    /// character's objects are redrawn from its key.
    /// </summary>
    public void Escort3Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // First character: the CH2 holder is checked before the CH3 holder.
            if (PlayerPrefs.GetInt("CH2Escort") == 3)
            {
                PlayerPrefs.SetInt("Escort", 3);
                PlayerPrefs.SetInt("CH2Escort", -1);


            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 3)
            {
                PlayerPrefs.SetInt("Escort", 3);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("Escort", 3);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Second character: for example, with CH3Escort = 3 and Escort not 3, the result is
            // CH2Escort = 3 and CH3Escort = -1.
            if (PlayerPrefs.GetInt("Escort") == 3)
            {
                PlayerPrefs.SetInt("CH2Escort", 3);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH3Escort") == 3)
            {
                PlayerPrefs.SetInt("CH2Escort", 3);
                PlayerPrefs.SetInt("CH3Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Escort", 3);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Third character: it takes escort 3 from "Escort", then from "CH2Escort".
            if (PlayerPrefs.GetInt("Escort") == 3)
            {
                PlayerPrefs.SetInt("CH3Escort", 3);
                PlayerPrefs.SetInt("Escort", -1);
            }
            else if (PlayerPrefs.GetInt("CH2Escort") == 3)
            {
                PlayerPrefs.SetInt("CH3Escort", 3);
                PlayerPrefs.SetInt("CH2Escort", -1);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Escort", 3);
            }
        }

        // The stored value is read from PlayerPrefs on each loop pass, so the object left on
        // always matches what was just saved.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterEscort.Length; i++)
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    characterEscort[i].SetActive(true);
                }
                else
                {
                    characterEscort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    character2Escort[i].SetActive(true);
                }
                else
                {
                    character2Escort[i].SetActive(false);
                }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Escort.Length; i++)
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    character3Escort[i].SetActive(true);
                }
                else
                {
                    character3Escort[i].SetActive(false);
                }
        }

        // Hides the escort panel at itemValue, which is 3 after Escort3Click.
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(false);
            }


    }

    /// <summary>
    /// Opens the detail panel for escort 4 and closes all others. The equip step for escort 4 is
    /// handled by a separate method.
    /// </summary>
    public void Escort4Click()
    {

        // Index 4 is the fifth escort panel, and a shorter array leaves every escort panel hidden.
        itemValue = 4;
        for (int i = 0; i < escortEquipmentPanel.Length; i++)
            if (i == itemValue)
            {
                escortEquipmentPanel[i].SetActive(true);
            }
            else
            {
                escortEquipmentPanel[i].SetActive(false);
            }
        for (int i = 0; i < bodyEquipmentPanel.Length; i++)
        {
            bodyEquipmentPanel[i].SetActive(false);
        }

        for (int i = 0; i < wingEquipmentPanel.Length; i++)
        {
            wingEquipmentPanel[i].SetActive(false);
        }
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            armorEquipmentPanel[i].SetActive(false);
        }

        // Sets escort 4's unlock key to 2 each time this panel is opened.
        PlayerPrefs.SetInt("JustUnlockedEscort4", 2);


    }



}
