/*
 * The armor half of an equipment screen: each ArmorNClick call selects armor N by storing N in the
 * shared itemValue, shows only armorEquipmentPanel[N], hides every body, wing and escort panel,
 * and writes 2 to the JustUnlockedArmorN pref. Each ArmorNEquipment call then finds which of the
 * three characterPanels is active and stores N in that character's pref ("Armor", "CH2Armor" or
 * "CH3Armor"), first writing 0 to another character's pref that held N. It then shows only the
 * matching model in that character's armor array and closes armorEquipmentPanel[itemValue]. That
 * last step reads itemValue and not N, so the matching Click must run first for the right panel to
 * close.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;

public partial class ItemSelection : MonoBehaviour
{
    /// <summary>
    /// Writes the fixed value 3 into the prefs, then rebuilds the visible armor models from those
    /// prefs. It does not check itemValue, so the value equipped is always 3, whichever panel is
    /// open.
    /// </summary>
    public void Armor3Equipment()
    {
        // The first active panel in the order 0, 1, 2 picks the character. If none is active, no
        // pref changes and no model changes, but the detail panel is still closed at the end.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Character 0 asks whether character 2 or character 3 holds armor 3, checked in that
            // order. Only the first holder found is cleared, so if both prefs held 3, "CH3Armor"
            // would keep it.
            if (PlayerPrefs.GetInt("CH2Armor") == 3)
            {
                PlayerPrefs.SetInt("Armor", 3);
                // Writing 0 takes the armor off the other character. That character's models are
                // not refreshed here, because only the active panel's array is rebuilt below.
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 3)
            {
                PlayerPrefs.SetInt("Armor", 3);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                // No other character holds armor 3, so it is simply stored. Whatever "Armor" held
                // before is overwritten and not given to anyone else.
                PlayerPrefs.SetInt("Armor", 3);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 checks "Armor" before "CH3Armor", so the first of the other two
            // characters is tested first.
            if (PlayerPrefs.GetInt("Armor") == 3)
            {
                PlayerPrefs.SetInt("CH2Armor", 3);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 3)
            {
                PlayerPrefs.SetInt("CH2Armor", 3);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 3);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 mirrors the other two cases, checking "Armor" and then "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 3)
            {
                PlayerPrefs.SetInt("CH3Armor", 3);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 3)
            {
                PlayerPrefs.SetInt("CH3Armor", 3);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 3);
            }
        }



        // The active panel is read again rather than reused from above. Nothing between the two
        // reads changes the panels, so both passes pick the same character.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                // PlayerPrefs.GetInt is called on every pass and returns the value just written.
                // For example, with "Armor" at 3 and five models, index 3 is shown and 0, 1, 2 and
                // 4 are hidden. If the value is past the end of the array, every model is hidden.
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // The same show-one-hide-rest pass, run on character 2's own model array with its own
            // pref.
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3's array is indexed by "CH3Armor" in the same way. The other two
            // characters' models are left as they were.
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Only the detail panel at index itemValue is closed; the other armor panels are not
        // touched. If itemValue is past the end of the array, nothing closes.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects armor 4 for display. This sets the itemValue that a later Equipment call uses to
    /// close the panel, so it must run before that call.
    /// </summary>
    public void Armor4Click()
    {
        // itemValue is shared state across all Click and Equipment methods in this class. The last
        // Click wins.
        itemValue = 4;

        // Shows only panel 4 and hides every other armor panel. If the array has five or fewer
        // entries, index 4 is never reached for showing (or the panel is simply absent), and all
        // armor panels end up hidden.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }

        // The body, wing and escort detail panels are all hidden, so only one detail panel is open
        // across every category.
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

        // Written on every click, not only the first one, so any earlier value of this key is
        // replaced by 2.
        PlayerPrefs.SetInt("JustUnlockedArmor4", 2);
    }

    /// <summary>
    /// Same move-then-store logic as armor 3, with 4 as the stored value.
    /// </summary>
    public void Armor4Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Example: if character 2 wears armor 4 and character 1 equips it, "Armor" becomes 4
            // and "CH2Armor" becomes 0.
            if (PlayerPrefs.GetInt("CH2Armor") == 4)
            {
                PlayerPrefs.SetInt("Armor", 4);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 4)
            {
                PlayerPrefs.SetInt("Armor", 4);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 4);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // If "Armor" is 4, character 1 loses it and character 2 gains it. "CH3Armor" is not
            // checked in that case.
            if (PlayerPrefs.GetInt("Armor") == 4)
            {
                PlayerPrefs.SetInt("CH2Armor", 4);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 4)
            {
                PlayerPrefs.SetInt("CH2Armor", 4);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 4);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 takes armor 4 from whichever of "Armor" or "CH2Armor" matches first.
            if (PlayerPrefs.GetInt("Armor") == 4)
            {
                PlayerPrefs.SetInt("CH3Armor", 4);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 4)
            {
                PlayerPrefs.SetInt("CH3Armor", 4);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 4);
            }
        }

        // Rebuilds only the shown character's models. A character whose pref was just reset to 0
        // keeps its old models active until its own array is refreshed elsewhere.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                // Each model's index in the array is compared with the stored armor number, so the
                // array order must match the armor numbering.
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // If the last Click was for a different armor, this closes that armor's panel instead of
        // panel 4.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects armor 5. The three hide loops that follow make sure that no body, wing or escort
    /// panel stays open beside the armor detail panel.
    /// </summary>
    public void Armor5Click()
    {
        itemValue = 5;

        // The loop visits every armor panel, so even panels opened by other Click methods are
        // hidden, leaving index 5 as the only one on.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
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
        // The JustUnlockedArmor5 key gets 2 each time this button is clicked.
        PlayerPrefs.SetInt("JustUnlockedArmor5", 2);
    }

    /// <summary>
    /// Equips armor 5 on the shown character. When armor 5 is moved off another character, that
    /// character's pref is reset to 0.
    /// </summary>
    public void Armor5Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Character 1 path: "CH2Armor" is checked before "CH3Armor", and only one of them is
            // cleared.
            if (PlayerPrefs.GetInt("CH2Armor") == 5)
            {
                PlayerPrefs.SetInt("Armor", 5);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 5)
            {
                PlayerPrefs.SetInt("Armor", 5);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 5);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 path: if "Armor" holds 5, it becomes 0 and "CH2Armor" becomes 5.
            if (PlayerPrefs.GetInt("Armor") == 5)
            {
                PlayerPrefs.SetInt("CH2Armor", 5);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 5)
            {
                PlayerPrefs.SetInt("CH2Armor", 5);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 5);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 path: the ordering matches the other methods, so a duplicate 5 in both
            // other prefs would leave the second one untouched.
            if (PlayerPrefs.GetInt("Armor") == 5)
            {
                PlayerPrefs.SetInt("CH3Armor", 5);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 5)
            {
                PlayerPrefs.SetInt("CH3Armor", 5);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 5);
            }
        }



        // Visibility follows the stored pref, not the constant 5. If the pref write above was
        // skipped because no panel was active, no array is touched.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Closes the detail panel chosen by the last Click, through the shared itemValue.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects armor 6 and makes its detail panel the only one visible in any category.
    /// </summary>
    public void Armor6Click()
    {
        itemValue = 6;

        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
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
        // The pref key embeds the armor number, one key per armor.
        PlayerPrefs.SetInt("JustUnlockedArmor6", 2);
    }

    /// <summary>
    /// Equips armor 6 on the active character, taking it from another character first if one holds
    /// it.
    /// </summary>
    public void Armor6Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // For character 1, a match in "CH2Armor" stops the search, so "CH3Armor" is read only
            // when "CH2Armor" is not 6.
            if (PlayerPrefs.GetInt("CH2Armor") == 6)
            {
                PlayerPrefs.SetInt("Armor", 6);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 6)
            {
                PlayerPrefs.SetInt("Armor", 6);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 6);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // For character 2, the stored 6 is written before the other pref is cleared. The two
            // writes never target the same key, so their order does not matter.
            if (PlayerPrefs.GetInt("Armor") == 6)
            {
                PlayerPrefs.SetInt("CH2Armor", 6);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 6)
            {
                PlayerPrefs.SetInt("CH2Armor", 6);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 6);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // For character 3, the else branch runs when neither other character holds 6,
            // including the case where the keys were never set and GetInt returns 0.
            if (PlayerPrefs.GetInt("Armor") == 6)
            {
                PlayerPrefs.SetInt("CH3Armor", 6);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 6)
            {
                PlayerPrefs.SetInt("CH3Armor", 6);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 6);
            }
        }



        // Example: with "CH3Armor" at 6 and character 3 shown, only character3Armor[6] ends up
        // active.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Because only index itemValue is closed, any panel opened some other way stays open.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects armor 7: sets itemValue, shows panel 7, and clears the other three categories'
    /// panels.
    /// </summary>
    public void Armor7Click()
    {
        itemValue = 7;

        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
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
        // Marks armor 7's key with 2 on every click.
        PlayerPrefs.SetInt("JustUnlockedArmor7", 2);
    }

    /// <summary>
    /// Equips armor 7 for whichever character panel is active, in the same three-branch pattern.
    /// </summary>
    public void Armor7Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // If another character holds 7, it is reset to 0 while the current character gets 7.
            if (PlayerPrefs.GetInt("CH2Armor") == 7)
            {
                PlayerPrefs.SetInt("Armor", 7);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 7)
            {
                PlayerPrefs.SetInt("Armor", 7);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 7);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // "Armor" is read before "CH3Armor", so character 1 is always the first one checked
            // for taking armor 7 away.
            if (PlayerPrefs.GetInt("Armor") == 7)
            {
                PlayerPrefs.SetInt("CH2Armor", 7);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 7)
            {
                PlayerPrefs.SetInt("CH2Armor", 7);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 7);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The character 3 branch writes only "CH3Armor" plus at most one reset.
            if (PlayerPrefs.GetInt("Armor") == 7)
            {
                PlayerPrefs.SetInt("CH3Armor", 7);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 7)
            {
                PlayerPrefs.SetInt("CH3Armor", 7);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 7);
            }
        }



        // The second pass picks the same character as the first, because no panel state changed in
        // between.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Closing depends on itemValue, set by the most recent Click.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects armor 8 and shows its panel alone.
    /// </summary>
    public void Armor8Click()
    {
        itemValue = 8;

        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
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
        // Stores 2 under armor 8's key each time this button is clicked.
        PlayerPrefs.SetInt("JustUnlockedArmor8", 2);
    }

    /// <summary>
    /// Equips armor 8. Unlike a swap, the character that loses it gets 0 rather than the armor the
    /// receiver wore before.
    /// </summary>
    public void Armor8Equipment()
    {
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            // Character 1 example: if "CH3Armor" is 8 and "CH2Armor" is not, "Armor" becomes 8 and
            // "CH3Armor" becomes 0.
            if (PlayerPrefs.GetInt("CH2Armor") == 8)
            {
                PlayerPrefs.SetInt("Armor", 8);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 8)
            {
                PlayerPrefs.SetInt("Armor", 8);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 8);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // Character 2 takes armor 8 from "Armor" first, then from "CH3Armor".
            if (PlayerPrefs.GetInt("Armor") == 8)
            {
                PlayerPrefs.SetInt("CH2Armor", 8);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 8)
            {
                PlayerPrefs.SetInt("CH2Armor", 8);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 8);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3 takes armor 8 from "Armor" first, then from "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 8)
            {
                PlayerPrefs.SetInt("CH3Armor", 8);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 8)
            {
                PlayerPrefs.SetInt("CH3Armor", 8);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 8);
            }
        }
        // This pass starts right after the pref writes, with no blank gap between them. The logic
        // is unchanged.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // Character 3's models are toggled by comparing each index with "CH3Armor", which is
            // read again on every pass.
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Closes the detail panel at itemValue once equipping finishes.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Selects armor 9. If armorEquipmentPanel has nine or fewer entries, no armor panel is shown.
    /// </summary>
    public void Armor9Click()
    {
        itemValue = 9;

        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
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
        // Sets armor 9's JustUnlocked key to 2 on every click.
        PlayerPrefs.SetInt("JustUnlockedArmor9", 2);
    }


    /// <summary>
    /// Equips armor 9 on the character whose panel is active, clearing it from one other character
    /// if found.
    /// </summary>
    public void Armor9Equipment()
    {
        // Panel 0 is tested first, so if several panels were active at once, character 1 would be
        // chosen.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            if (PlayerPrefs.GetInt("CH2Armor") == 9)
            {
                PlayerPrefs.SetInt("Armor", 9);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 9)
            {
                PlayerPrefs.SetInt("Armor", 9);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("Armor", 9);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            // When "Armor" already holds 9, it moves to character 2, and "Armor" drops to 0.
            if (PlayerPrefs.GetInt("Armor") == 9)
            {
                PlayerPrefs.SetInt("CH2Armor", 9);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH3Armor") == 9)
            {
                PlayerPrefs.SetInt("CH2Armor", 9);
                PlayerPrefs.SetInt("CH3Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH2Armor", 9);
            }
        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            // The move for character 3 reads "Armor" and then "CH2Armor".
            if (PlayerPrefs.GetInt("Armor") == 9)
            {
                PlayerPrefs.SetInt("CH3Armor", 9);
                PlayerPrefs.SetInt("Armor", 0);
            }
            else if (PlayerPrefs.GetInt("CH2Armor") == 9)
            {
                PlayerPrefs.SetInt("CH3Armor", 9);
                PlayerPrefs.SetInt("CH2Armor", 0);
            }
            else
            {
                PlayerPrefs.SetInt("CH3Armor", 9);
            }
        }
        // The models shown follow the pref value just written, so they match what is saved.
        if (characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
        {
            for (int i = 0; i < characterArmor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("Armor"))
                {
                    characterArmor[i].SetActive(true);
                }
                else
                {
                    characterArmor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
        {
            for (int i = 0; i < character2Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Armor"))
                {
                    character2Armor[i].SetActive(true);
                }
                else
                {
                    character2Armor[i].SetActive(false);
                }
            }

        }
        else if (characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
        {
            for (int i = 0; i < character3Armor.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Armor"))
                {
                    character3Armor[i].SetActive(true);
                }
                else
                {
                    character3Armor[i].SetActive(false);
                }
            }

        }

        // Index itemValue is closed, normally 9 after Armor9Click.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Selects armor 10, which must be index 10 in armorEquipmentPanel for its panel to appear.
    /// </summary>
    public void Armor10Click()
    {
        // Setting itemValue to 10 means the next Equipment call closes panel 10, whichever armor
        // it equips.
        itemValue = 10;

        // Turns panel 10 on and every other armor panel off in one pass.
        for (int i = 0; i < armorEquipmentPanel.Length; i++)
        {
            if (i == itemValue)
            {
                armorEquipmentPanel[i].SetActive(true);
            }
            else
            {
                armorEquipmentPanel[i].SetActive(false);
            }
        }

        // The hide loops run over whole arrays, so empty arrays are simply skipped.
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
        // Writes 2 to the JustUnlockedArmor10 key, replacing any earlier value.
        PlayerPrefs.SetInt("JustUnlockedArmor10", 2);
    }
}
