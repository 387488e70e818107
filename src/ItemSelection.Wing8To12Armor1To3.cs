/*
 * Equips wings 8 to 12 and armor 1 to 3 for three characters, saving each character's choice in
 * PlayerPrefs under Wing, CH2Wing and CH3Wing or Armor, CH2Armor and CH3Armor. Each Click method
 * puts its item number into the shared itemValue field, shows that item's detail panel and hides
 * the body, escort and other equipment panels. The matching Equipment method writes the item to
 * the character whose panel is active and takes it away from another character that held it. It
 * then shows only that item on the active character and closes the detail panel at itemValue, so a
 * Click must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ItemSelection: MonoBehaviour
{
	/// <summary>
	/// Works in three steps: update the saved wing numbers, redraw the active character's wing
	/// objects, then close the detail panel. Only the first active entry of characterPanels counts,
	/// checked in the order 0, 1, 2; if none is active, no save or redraw happens but the panel
	/// still closes.
	/// </summary>
	public void Wing8Equipment()
	{
		// Character 1 uses the plain Wing key, while characters 2 and 3 use keys with the CH2 and
		// CH3 prefixes.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			// Keeps wing 8 on one character only: if character 2 wears it, character 1 takes it
			// and character 2 drops back to wing 1. Only the first match is cleared, so this holds
			// only if no two characters shared the wing before.
			if(PlayerPrefs.GetInt("CH2Wing") == 8)
			{
				PlayerPrefs.SetInt("Wing", 8);
				// Wings fall back to index 1, not 0, when taken away; the armor methods below fall
				// back to 0 instead.
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 8)
			{
				PlayerPrefs.SetInt("Wing", 8);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				// No other character holds wing 8, so the character's previous wing is simply
				// overwritten and needs no clean-up.
				PlayerPrefs.SetInt("Wing", 8);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			// Same pattern for character 2, checking character 1 first and then character 3 as the
			// possible current holder.
			if(PlayerPrefs.GetInt("Wing") == 8)
			{
				PlayerPrefs.SetInt("CH2Wing", 8);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 8)
			{
				PlayerPrefs.SetInt("CH2Wing", 8);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 8);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			// Same pattern for character 3, checking character 1 first and then character 2.
			if(PlayerPrefs.GetInt("Wing") == 8)
			{
				PlayerPrefs.SetInt("CH3Wing", 8);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 8)
			{
				PlayerPrefs.SetInt("CH3Wing", 8);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 8);
			}
		}

		// The panels are checked again to choose which wing array to redraw. The save step does
		// not change panel activity, so this picks the same character as the step above.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			// Redraws by index: the saved number is both the item number and the position in
			// characterWing. For example, with Wing set to 8, only characterWing[8] is turned on
			// and every other entry is turned off.
			for(int i = 0; i < characterWing.Length; i++)
			{
				// The key is read again on each pass and returns 0 if it was never saved. A saved
				// number at or past the array length turns every wing object off.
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

		// Closes the detail panel whose index equals itemValue, which the last Click set, not the
		// constant 8. If itemValue is past the array end, nothing is closed.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sets itemValue to 9 for a later Wing9Equipment and for the panel loops below.
	/// </summary>
	public void Wing9Click()
	{
		itemValue = 9;
		// Shows only the wing detail panel at index 9, so a detail panel opened before by another
		// wing click is hidden.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(true);
			}
			else
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}

		// Hides every body, armor and escort detail panel, so only one equipment detail is visible
		// at a time.
		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			armorEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		// Sets the JustUnlockedWing9 key to 2 each time the wing is clicked, whatever value it
		// held before.
		PlayerPrefs.SetInt("JustUnlockedWing9", 2);
	}

	/// <summary>
	/// Same three steps as Wing8Equipment with item 9. For example, with character 1 active and
	/// CH2Wing at 9, Wing becomes 9, CH2Wing becomes 1, and only characterWing[9] stays on.
	/// </summary>
	public void Wing9Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 9)
			{
				PlayerPrefs.SetInt("Wing", 9);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 9)
			{
				PlayerPrefs.SetInt("Wing", 9);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 9);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 9)
			{
				PlayerPrefs.SetInt("CH2Wing", 9);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 9)
			{
				PlayerPrefs.SetInt("CH2Wing", 9);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 9);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 9)
			{
				PlayerPrefs.SetInt("CH3Wing", 9);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 9)
			{
				PlayerPrefs.SetInt("CH3Wing", 9);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 9);
			}
		}

		// Redraws only the active character's wing array; the other characters' wing objects stay
		// as they were, even one whose saved wing was just reset to 1.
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

		// Closes the detail panel at itemValue, which Wing9Click set to 9 when the calls happen in
		// that order.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stores 10 in itemValue, shows only wing detail panel 10, hides all body, armor and escort
	/// panels and sets JustUnlockedWing10 to 2.
	/// </summary>
	public void Wing10Click()
	{
		itemValue = 10;
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(true);
			}
			else
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}

		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			armorEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		PlayerPrefs.SetInt("JustUnlockedWing10", 2);
	}

	/// <summary>
	/// Gives wing 10 to the active character and resets a previous holder to wing 1, checked in the
	/// order Wing, CH2Wing, CH3Wing but skipping the active character's own key. It then redraws
	/// that character's wings and closes the panel at itemValue.
	/// </summary>
	public void Wing10Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 10)
			{
				PlayerPrefs.SetInt("Wing", 10);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 10)
			{
				PlayerPrefs.SetInt("Wing", 10);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 10);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			// With character 2 active and Wing at 10, CH2Wing becomes 10 and Wing becomes 1, so
			// character 1 loses the wing.
			if(PlayerPrefs.GetInt("Wing") == 10)
			{
				PlayerPrefs.SetInt("CH2Wing", 10);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 10)
			{
				PlayerPrefs.SetInt("CH2Wing", 10);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 10);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 10)
			{
				PlayerPrefs.SetInt("CH3Wing", 10);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 10)
			{
				PlayerPrefs.SetInt("CH3Wing", 10);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 10);
			}
		}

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

		// Closes only the panel at itemValue; the character's wing objects drawn above stay on.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stores 11 in itemValue, shows wing detail panel 11 alone and hides the other categories'
	/// panels before setting JustUnlockedWing11 to 2.
	/// </summary>
	public void Wing11Click()
	{
		itemValue = 11;
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(true);
			}
			else
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}

		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			armorEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		PlayerPrefs.SetInt("JustUnlockedWing11", 2);
	}

	/// <summary>
	/// Same pattern as the other wing methods with item 11. When no other character holds it, only
	/// the active character's key is written.
	/// </summary>
	public void Wing11Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 11)
			{
				PlayerPrefs.SetInt("Wing", 11);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 11)
			{
				PlayerPrefs.SetInt("Wing", 11);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 11);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 11)
			{
				PlayerPrefs.SetInt("CH2Wing", 11);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 11)
			{
				PlayerPrefs.SetInt("CH2Wing", 11);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 11);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			// With character 3 active and both Wing and CH2Wing at 11, only Wing is reset, because
			// the else-if stops after the first match.
			if(PlayerPrefs.GetInt("Wing") == 11)
			{
				PlayerPrefs.SetInt("CH3Wing", 11);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 11)
			{
				PlayerPrefs.SetInt("CH3Wing", 11);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 11);
			}
		}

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

		// Relies on Wing11Click having set itemValue to 11; another itemValue would close a
		// different wing panel.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stores 12 in itemValue and makes wing detail panel 12 the only visible detail panel. A
	/// wingEquipmentPanel array of 12 or fewer entries leaves none shown.
	/// </summary>
	public void Wing12Click()
	{
		itemValue = 12;
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(true);
			}
			else
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}

		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			armorEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		// Sets the JustUnlockedWing12 key to 2 when the wing is clicked.
		PlayerPrefs.SetInt("JustUnlockedWing12", 2);
	}

	/// <summary>
	/// Same pattern as the other wing methods with item 12, saving it under the active character's
	/// key.
	/// </summary>
	public void Wing12Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 12)
			{
				PlayerPrefs.SetInt("Wing", 12);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 12)
			{
				PlayerPrefs.SetInt("Wing", 12);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 12);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 12)
			{
				PlayerPrefs.SetInt("CH2Wing", 12);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 12)
			{
				PlayerPrefs.SetInt("CH2Wing", 12);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 12);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Wing") == 12)
			{
				PlayerPrefs.SetInt("CH3Wing", 12);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 12)
			{
				PlayerPrefs.SetInt("CH3Wing", 12);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 12);
			}
		}

		// Turns on only the wing object whose index matches the saved value, so the same array
		// index must match the item number.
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

		// Hides the wing detail panel that was opened by the last click.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Armor version of the click handlers: itemValue becomes 1 and only armor detail panel 1 is
	/// shown. Because itemValue is shared, a later wing Equipment call would use 1 as well.
	/// </summary>
	public void Armor1Click()
	{
		itemValue = 1;
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				armorEquipmentPanel[i].SetActive(true);
			}
			else
			{
				armorEquipmentPanel[i].SetActive(false);
			}
		}
		
		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		// Armor clicks hide the wing panels instead of the armor ones, so the shown armor panel
		// stays visible.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			wingEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		// Sets the JustUnlockedArmor1 key to 2 on each armor 1 click.
		PlayerPrefs.SetInt("JustUnlockedArmor1", 2);
	}

	/// <summary>
	/// Same three steps as the wing methods, using the armor keys and the characterArmor arrays. A
	/// character that loses the armor falls back to index 0, not 1.
	/// </summary>
	public void Armor1Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Armor") == 1)
			{
				PlayerPrefs.SetInt("Armor", 1);
				// If character 2 held armor 1, character 1 takes it and CH2Armor becomes 0. For
				// example, CH2Armor 1 leads to Armor 1 and CH2Armor 0.
				PlayerPrefs.SetInt("CH2Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH3Armor") == 1)
			{
				PlayerPrefs.SetInt("Armor", 1);
				PlayerPrefs.SetInt("CH3Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Armor", 1);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Armor") == 1)
			{
				PlayerPrefs.SetInt("CH2Armor", 1);
				PlayerPrefs.SetInt("Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH3Armor") == 1)
			{
				PlayerPrefs.SetInt("CH2Armor", 1);
				PlayerPrefs.SetInt("CH3Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Armor", 1);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Armor") == 1)
			{
				PlayerPrefs.SetInt("CH3Armor", 1);
				PlayerPrefs.SetInt("Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH2Armor") == 1)
			{
				PlayerPrefs.SetInt("CH3Armor", 1);
				PlayerPrefs.SetInt("CH2Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Armor", 1);
			}
		}

		// Redraws armor by index: with Armor at 1, only characterArmor[1] is turned on. A
		// character whose key was never saved reads 0 and shows characterArmor[0].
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

		// Closes the armor detail panel at itemValue, which Armor1Click set to 1.
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				armorEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stores 2 in itemValue, shows armor detail panel 2 alone, hides the body, wing and escort
	/// panels and sets JustUnlockedArmor2 to 2.
	/// </summary>
	public void Armor2Click()
	{
		itemValue = 2;
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				armorEquipmentPanel[i].SetActive(true);
			}
			else
			{
				armorEquipmentPanel[i].SetActive(false);
			}
		}
		
		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			wingEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		PlayerPrefs.SetInt("JustUnlockedArmor2", 2);
	}

	/// <summary>
	/// Gives armor 2 to the active character and clears it from one other holder by setting that
	/// holder's key to 0, then redraws the armor and closes the panel.
	/// </summary>
	public void Armor2Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("CH2Armor") == 2)
			{
				PlayerPrefs.SetInt("Armor", 2);
				PlayerPrefs.SetInt("CH2Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH3Armor") == 2)
			{
				PlayerPrefs.SetInt("Armor", 2);
				PlayerPrefs.SetInt("CH3Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("Armor", 2);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf == true)
		{
			if(PlayerPrefs.GetInt("Armor") == 2)
			{
				PlayerPrefs.SetInt("CH2Armor", 2);
				PlayerPrefs.SetInt("Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH3Armor") == 2)
			{
				PlayerPrefs.SetInt("CH2Armor", 2);
				PlayerPrefs.SetInt("CH3Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Armor", 2);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf == true)
		{
			// With character 3 active and Armor at 2, CH3Armor becomes 2 and Armor becomes 0, so
			// character 1 goes back to characterArmor[0].
			if(PlayerPrefs.GetInt("Armor") == 2)
			{
				PlayerPrefs.SetInt("CH3Armor", 2);
				PlayerPrefs.SetInt("Armor", 0);
			}
			else if(PlayerPrefs.GetInt("CH2Armor") == 2)
			{
				PlayerPrefs.SetInt("CH3Armor", 2);
				PlayerPrefs.SetInt("CH2Armor", 0);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Armor", 2);
			}
		}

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
			// Only character 3's armor objects are redrawn here; character 1's visible armor is
			// not updated by this call.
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

		// Closes the armor panel at itemValue; an itemValue set by a wing click would close a
		// different armor panel index.
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				armorEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stores 3 in itemValue and shows only armor detail panel 3, hiding the other categories'
	/// panels as the other armor clicks do.
	/// </summary>
	public void Armor3Click()
	{
		itemValue = 3;
		for(int i = 0; i < armorEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				armorEquipmentPanel[i].SetActive(true);
			}
			else
			{
				armorEquipmentPanel[i].SetActive(false);
			}
		}
		
		for(int i = 0; i < bodyEquipmentPanel.Length; i++)
		{
			bodyEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			wingEquipmentPanel[i].SetActive(false);
		}
		for(int i = 0; i < escortEquipmentPanel.Length; i++)
		{
			escortEquipmentPanel[i].SetActive(false);
		}
		// Sets the JustUnlockedArmor3 key to 2 after the panels are updated.
		PlayerPrefs.SetInt("JustUnlockedArmor3", 2);
	}
}
