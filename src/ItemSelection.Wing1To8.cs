/*
 * Handles the button callbacks for the wing items on an equipment screen. Each WingNClick stores
 * the picked item number in itemValue, opens the matching wing detail panel, hides every body,
 * armor and escort panel, and sets a seen flag for that wing. Wing1Click works differently and
 * applies wing 1 at once. Each WingNEquipment writes a wing number into the stored key of
 * whichever character panel is active, takes that wing away from another character that held it,
 * redraws that character's wing objects from the stored value, and closes the panel at itemValue,
 * so it expects its Click to have run first. The methods share state through itemValue, the panel
 * arrays and the PlayerPrefs keys "Wing", "CH2Wing" and "CH3Wing".
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ItemSelection : MonoBehaviour 
{
	/// <summary>
	/// Applies wing 1 straight away. It stores 1 for the active character, shows only index 1 of
	/// that character's wing objects and closes every item panel, without opening a detail panel or
	/// setting a seen flag.
	/// </summary>
	public void Wing1Click()
	{
		itemValue = 1;
		// characterPanels is checked in the order 0, 1, 2, and only the first active entry counts.
		// If none is active, nothing is stored or shown. The value 1 is written without looking at
		// the other two keys, so more than one character can hold it.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			PlayerPrefs.SetInt("Wing", 1);
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			PlayerPrefs.SetInt("CH2Wing", 1);
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			PlayerPrefs.SetInt("CH3Wing", 1);
		}
		// The loop bound is characterWing.Length even when character2Wing or character3Wing is
		// indexed, so those arrays must be at least that long. Only index 1 ends up active; with
		// panel 0 open, that is characterWing[1], and every other entry is set inactive.
		for(int i = 0; i < characterWing.Length; i++)
		{
			if(i == itemValue)
			{
				if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
				{
					characterWing[i].SetActive(true);
				}
				else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
				{
					character2Wing[i].SetActive(true);
				}
				else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
				{
					character3Wing[i].SetActive(true);
				}
			}
			else
			{
				if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
				{
					characterWing[i].SetActive(false);
				}
				else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
				{
					character2Wing[i].SetActive(false);
				}
				else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
				{
					character3Wing[i].SetActive(false);
				}
			}
		}

		// Every panel in all four groups is hidden, including the whole wing group, because this
		// path opens no detail panel.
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
	/// Writes a wing number into the active character's key. If the second or third character
	/// already holds the compared value, that character's key is set back to 1, so the value stays
	/// with one key. The display loop then reads the key back, and the panel opened by the last
	/// click is closed.
	/// </summary>
	public void Wing1Equipment()
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so a character that has never
		// been given a wing matches none of these comparisons.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 1)
			{
				PlayerPrefs.SetInt("Wing", 1);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 1)
			{
				PlayerPrefs.SetInt("Wing", 1);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 1);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 1)
			{
				PlayerPrefs.SetInt("CH2Wing", 1);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 1)
			{
				PlayerPrefs.SetInt("CH2Wing", 1);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 1)
			{
				PlayerPrefs.SetInt("CH3Wing", 1);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 1)
			{
				PlayerPrefs.SetInt("CH3Wing", 1);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
		}
		// This must run after the writes above, because it reads the stored key back rather than
		// using itemValue. A stored number at or beyond the array length leaves every wing object
		// hidden.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// Only the panel at itemValue is closed, so this depends on itemValue still holding the
		// value from the last click. The log reports that value.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				Debug.Log("Inside the set false, and the item value is" + itemValue);
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 2, hides the other wing panels and all body, armor and
	/// escort panels, and leaves every stored wing unchanged.
	/// </summary>
	public void Wing2Click()
	{
		itemValue = 2;

		// With itemValue at 2, index 2 is shown and indexes 0, 1 and 3 onward are hidden. If the
		// array has two or fewer panels, all of them stay hidden.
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
		// Stores 2 under this wing's seen key each time the panel is opened, whatever the key held
		// before.
		PlayerPrefs.SetInt("JustUnlockedWing2", 2);
	}

	/// <summary>
	/// Equips wing 2 on the character whose panel is active, then refreshes that character's wing
	/// objects and closes the wing-2 panel.
	/// </summary>
	public void Wing2Equipment()
	{
		// Example: with panel 0 open and CH2Wing at 2, Wing becomes 2 and CH2Wing becomes 1. If
		// neither other key holds 2, only Wing changes.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 2)
			{
				PlayerPrefs.SetInt("Wing", 2);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 2)
			{
				PlayerPrefs.SetInt("Wing", 2);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 2);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			// The first character is checked before the third, so only the first key found holding
			// 2 is reset to 1.
			if(PlayerPrefs.GetInt("Wing") == 2)
			{
				PlayerPrefs.SetInt("CH2Wing", 2);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 2)
			{
				PlayerPrefs.SetInt("CH2Wing", 2);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 2);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 2)
			{
				PlayerPrefs.SetInt("CH3Wing", 2);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 2)
			{
				PlayerPrefs.SetInt("CH3Wing", 2);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 2);
			}
		}
		// The active panel is checked again to pick which of the three wing arrays to redraw. The
		// redraw reads the stored value, so it reflects the swap above.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// Closes the wing-2 panel only while itemValue is still 2. If another click changed
		// itemValue in between, the panel at that index is closed instead.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Works the same way as Wing2Click for item 3. itemValue 3 opens only wingEquipmentPanel[3],
	/// and the seen key for wing 3 is set.
	/// </summary>
	public void Wing3Click()
	{
		itemValue = 3;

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

		// The other three groups are hidden completely, which leaves at most the one wing panel
		// open.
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
		// Marks wing 3 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing3", 2);
	}

	/// <summary>
	/// Equips wing 3. Each branch writes 3 to the active character's key no matter what it held, so
	/// a character that had a different wing simply loses it.
	/// </summary>
	public void Wing3Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			// Example: first character active, CH2Wing at 5 and CH3Wing at 3. The first check
			// fails and the second matches, so Wing becomes 3 and CH3Wing becomes 1.
			if(PlayerPrefs.GetInt("CH2Wing") == 3)
			{
				PlayerPrefs.SetInt("Wing", 3);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 3)
			{
				PlayerPrefs.SetInt("Wing", 3);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 3);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 3)
			{
				PlayerPrefs.SetInt("CH2Wing", 3);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 3)
			{
				PlayerPrefs.SetInt("CH2Wing", 3);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 3);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 3)
			{
				PlayerPrefs.SetInt("CH3Wing", 3);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 3)
			{
				PlayerPrefs.SetInt("CH3Wing", 3);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 3);
			}
		}
		// Example: Wing is now 3 and characterWing has eight entries. Index 3 is set active and
		// the other seven are set inactive.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// The loop looks for the panel whose index equals itemValue, normally 3 after Wing3Click,
		// and only hides it. It never shows a panel.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 4, stores 4 in itemValue for Wing4Equipment, and closes the
	/// body, armor and escort panels.
	/// </summary>
	public void Wing4Click()
	{
		itemValue = 4;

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
		// Marks wing 4 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing4", 2);
	}

	/// <summary>
	/// Equips wing 4 on the active character and moves it away from whichever other character held
	/// it.
	/// </summary>
	public void Wing4Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 4)
			{
				PlayerPrefs.SetInt("Wing", 4);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 4)
			{
				PlayerPrefs.SetInt("Wing", 4);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 4);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			// Example: second character active and Wing at 4. CH2Wing becomes 4 and Wing becomes
			// 1, so the first character falls back to wing 1.
			if(PlayerPrefs.GetInt("Wing") == 4)
			{
				PlayerPrefs.SetInt("CH2Wing", 4);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 4)
			{
				PlayerPrefs.SetInt("CH2Wing", 4);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 4);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 4)
			{
				PlayerPrefs.SetInt("CH3Wing", 4);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 4)
			{
				PlayerPrefs.SetInt("CH3Wing", 4);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 4);
			}
		}
		// Only the active character's array is redrawn. The other characters' wing objects keep
		// whatever state they had, even if a key was reset just above.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// Hides wingEquipmentPanel[itemValue], normally index 4 here.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 5 and sets itemValue to 5. wingEquipmentPanel needs at least
	/// six entries for a panel to appear.
	/// </summary>
	public void Wing5Click()
	{
		itemValue = 5;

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
		// Marks wing 5 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing5", 2);
	}

	/// <summary>
	/// Equips wing 5 on the active character, using the same swap-then-redraw steps as the other
	/// equip methods.
	/// </summary>
	public void Wing5Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 5)
			{
				PlayerPrefs.SetInt("Wing", 5);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 5)
			{
				PlayerPrefs.SetInt("Wing", 5);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 5);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 5)
			{
				PlayerPrefs.SetInt("CH2Wing", 5);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 5)
			{
				PlayerPrefs.SetInt("CH2Wing", 5);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 5);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			// Third character active: "Wing" is compared before "CH2Wing". Example: Wing at 5
			// gives CH3Wing 5 and Wing 1, and CH2Wing is left alone.
			if(PlayerPrefs.GetInt("Wing") == 5)
			{
				PlayerPrefs.SetInt("CH3Wing", 5);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 5)
			{
				PlayerPrefs.SetInt("CH3Wing", 5);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 5);
			}
		}
		// Redraws from the stored key. After the branch above, that key holds 5, so only index 5
		// of the active array stays visible.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// Closes the wing-5 panel, found through itemValue.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 6 and sets itemValue to 6. Every body, armor and escort
	/// panel is hidden whatever its state.
	/// </summary>
	public void Wing6Click()
	{
		itemValue = 6;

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
		// Marks wing 6 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing6", 2);
	}

	/// <summary>
	/// Equips wing 6 on the active character.
	/// </summary>
	public void Wing6Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			// The two other keys are compared to 6 in a fixed order, CH2Wing and then CH3Wing, and
			// at most one of them is reset to 1.
			if(PlayerPrefs.GetInt("CH2Wing") == 6)
			{
				PlayerPrefs.SetInt("Wing", 6);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 6)
			{
				PlayerPrefs.SetInt("Wing", 6);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 6);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 6)
			{
				PlayerPrefs.SetInt("CH2Wing", 6);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 6)
			{
				PlayerPrefs.SetInt("CH2Wing", 6);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 6);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			// Example: third character active, Wing at 2 and CH2Wing at 6. The first check fails
			// and the second matches, so CH3Wing becomes 6 and CH2Wing becomes 1.
			if(PlayerPrefs.GetInt("Wing") == 6)
			{
				PlayerPrefs.SetInt("CH3Wing", 6);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 6)
			{
				PlayerPrefs.SetInt("CH3Wing", 6);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 6);
			}
		}
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			// The third character's array is drawn from CH3Wing, so index 6 is shown when the
			// array is long enough.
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
		// Closes the wing-6 panel, found through itemValue.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 7 and sets itemValue to 7. wingEquipmentPanel needs at least
	/// eight entries for a panel to be shown.
	/// </summary>
	public void Wing7Click()
	{
		itemValue = 7;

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
		// Marks wing 7 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing7", 2);
	}

	/// <summary>
	/// Equips wing 7 on the active character, swapping it away from any other character whose key
	/// held 7.
	/// </summary>
	public void Wing7Equipment()
	{
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
		{
			if(PlayerPrefs.GetInt("CH2Wing") == 7)
			{
				PlayerPrefs.SetInt("Wing", 7);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 7)
			{
				PlayerPrefs.SetInt("Wing", 7);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("Wing", 7);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
		{
			// Example: second character active, Wing at 1 and CH3Wing at 7. CH2Wing becomes 7 and
			// CH3Wing becomes 1.
			if(PlayerPrefs.GetInt("Wing") == 7)
			{
				PlayerPrefs.SetInt("CH2Wing", 7);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH3Wing") == 7)
			{
				PlayerPrefs.SetInt("CH2Wing", 7);
				PlayerPrefs.SetInt("CH3Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH2Wing", 7);
			}
		}
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
		{
			if(PlayerPrefs.GetInt("Wing") == 7)
			{
				PlayerPrefs.SetInt("CH3Wing", 7);
				PlayerPrefs.SetInt("Wing", 1);
			}
			else if(PlayerPrefs.GetInt("CH2Wing") == 7)
			{
				PlayerPrefs.SetInt("CH3Wing", 7);
				PlayerPrefs.SetInt("CH2Wing", 1);
			}
			else
			{
				PlayerPrefs.SetInt("CH3Wing", 7);
			}
		}
		// The redraw must follow the key writes above, because it reads the freshly stored value
		// for the active character.
		if(characterPanel.GetComponent<CharacterPanel>().characterPanels[0].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[1].activeSelf)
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
		else if(characterPanel.GetComponent<CharacterPanel>().characterPanels[2].activeSelf)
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
		// Hides the panel at itemValue, normally index 7 after Wing7Click.
		for(int i = 0; i < wingEquipmentPanel.Length; i++)
		{
			if(i == itemValue)
			{
				wingEquipmentPanel[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the detail panel for wing 8 and sets itemValue to 8. wingEquipmentPanel needs at least
	/// nine entries for it to appear, and every other wing panel is hidden.
	/// </summary>
	public void Wing8Click()
	{
		itemValue = 8;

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

		// Closes all body, armor and escort panels so they don't stay open beside the wing panel.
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
		// Marks wing 8 as seen with the value 2.
		PlayerPrefs.SetInt("JustUnlockedWing8", 2);
	}
}
