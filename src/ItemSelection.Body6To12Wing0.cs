/*
 * Handles choosing and equipping body outfits, and resetting the wing, for whichever of three
 * characters has its panel active in CharacterPanel. Each BodyNClick handler stores N in the
 * shared itemValue field, shows only body detail panel N, hides every wing, armor and escort
 * detail panel, and writes 2 to a JustUnlocked key. The matching BodyNEquipment writes N to the
 * active character's key (Body, CH2Body or CH3Body) and sets another character's key to 0 if it
 * held N. It then shows only body object N on that character and hides the body detail panel at
 * itemValue, so it relies on a Click handler having set itemValue first. Wing0Click stores wing 0
 * for the active character, shows only wing object 0 and closes every detail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class ItemSelection : MonoBehaviour {

	/// <summary>
	/// Saves outfit 6 for the active character and moves it away from any other character that
	/// wears it. The panels are checked in the order 0, 1, 2, and only the first active one is
	/// used. If none is active, nothing is saved or shown, but the detail panel at itemValue is
	/// still hidden.
	/// </summary>
	public void Body6Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			// Only the other two characters' keys are checked. If the active character already
			// wears outfit 6, the final else writes 6 again and nothing changes.
			if (PlayerPrefs.GetInt ("CH2Body") == 6) {
				PlayerPrefs.SetInt ("Body", 6);
				// The previous wearer drops back to index 0. PlayerPrefs.GetInt also returns 0 for
				// a missing key, so 0 is where every character starts and where each one ends up
				// after losing an outfit.
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 6) {
				PlayerPrefs.SetInt ("Body", 6);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 6);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			// Example: with character 2's panel active and Body at 6, CH2Body becomes 6 and Body
			// becomes 0. The next time character 1 is shown, its body object 0 appears.
			if (PlayerPrefs.GetInt ("Body") == 6) {
				PlayerPrefs.SetInt ("CH2Body", 6);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 6) {
				PlayerPrefs.SetInt ("CH2Body", 6);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 6);
		} 
			
		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			// Character 3 uses the same transfer rule, with Body and CH2Body as the other owners.
			if (PlayerPrefs.GetInt ("Body") == 6) {
				PlayerPrefs.SetInt ("CH3Body", 6);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 6) {
				PlayerPrefs.SetInt ("CH3Body", 6);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 6);
		}
			
		// Rereads the panel state and the saved key instead of reusing the value just written, so
		// the shown body always matches what PlayerPrefs holds. Only one element of the array is
		// active afterwards. If the stored index is at or past the array length, every body object
		// is hidden.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				// Example: Body holds 6 and characterBody has 13 entries. Element 6 is activated
				// and the other 12 are deactivated.
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// Hides only the detail panel at itemValue, which is the index stored by the last Click
		// handler, not a fixed 6. If itemValue is at or past bodyEquipmentPanel.Length, the loop
		// never matches and no panel is hidden.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Opens the detail panel for body outfit 7. It records 7 in itemValue so Body7Equipment can
	/// close this panel once the outfit is equipped.
	/// </summary>
	public void Body7Click(){
		itemValue = 7;
		// Turns on exactly one body detail panel. With itemValue 7, panel 7 is activated and all
		// other indices are deactivated, so an earlier outfit's panel closes.
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		// Wing, armor and escort detail panels are all hidden, so only one detail panel of any
		// kind is left open.
		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// Writes 2 to this outfit's JustUnlocked key every time the panel opens, not only the
		// first time. No key is read here.
		PlayerPrefs.SetInt ("JustUnlockedMaxwell", 2);
	}

	/// <summary>
	/// Same three-step sequence as the other BodyNEquipment methods, for outfit 7: transfer
	/// ownership, refresh the active character's body objects, then close the detail panel at
	/// itemValue.
	/// </summary>
	public void Body7Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 7) {
				PlayerPrefs.SetInt ("Body", 7);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 7) {
				PlayerPrefs.SetInt ("Body", 7);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 7);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			// Example: with character 2 active and CH3Body at 7, the Body check fails and the
			// CH3Body branch runs. CH2Body becomes 7 and CH3Body becomes 0.
			if (PlayerPrefs.GetInt ("Body") == 7) {
				PlayerPrefs.SetInt ("CH2Body", 7);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 7) {
				PlayerPrefs.SetInt ("CH2Body", 7);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 7);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 7) {
				PlayerPrefs.SetInt ("CH3Body", 7);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 7) {
				PlayerPrefs.SetInt ("CH3Body", 7);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 7);
		}

		// The outfit index is used directly as the array position, so each character's body array
		// must have at least 8 entries for outfit 7 to be visible.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// After Body7Click, itemValue is 7, so panel 7 is the one closed here.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Opens detail panel 8 and closes every other detail panel. itemValue becomes 8, which the
	/// next Equipment call reads.
	/// </summary>
	public void Body8Click(){
		itemValue = 8;
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// The same fixed value 2 is written, under this outfit's own key.
		PlayerPrefs.SetInt ("JustUnlockedEinstein", 2);
	}

	/// <summary>
	/// Saves outfit 8 for the first active character panel. A character that already had it gives
	/// it up and drops to 0.
	/// </summary>
	public void Body8Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 8) {
				PlayerPrefs.SetInt ("Body", 8);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 8) {
				PlayerPrefs.SetInt ("Body", 8);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 8);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 8) {
				PlayerPrefs.SetInt ("CH2Body", 8);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 8) {
				PlayerPrefs.SetInt ("CH2Body", 8);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 8);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			// Example: with character 3 active and Body at 8, CH3Body becomes 8 and Body becomes
			// 0. CH2Body is left as it was.
			if (PlayerPrefs.GetInt ("Body") == 8) {
				PlayerPrefs.SetInt ("CH3Body", 8);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 8) {
				PlayerPrefs.SetInt ("CH3Body", 8);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 8);
		}

		// Runs only for the character that received the outfit. The character that lost it is not
		// redrawn here, so its objects change only when other code rebuilds it.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// The Debug.Log call inside this loop runs once, only for the matching index.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Records 9 as the current item and shows body detail panel 9 alone.
	/// </summary>
	public void Body9Click(){
		itemValue = 9;
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// This is the only PlayerPrefs write made by the Click handler. Equipping happens only in
		// Body9Equipment.
		PlayerPrefs.SetInt ("JustUnlockedDescartes", 2);
	}

	/// <summary>
	/// Saves outfit 9 using the same owner checks as the other body outfits. At most one other key
	/// is cleared, because the checks form an else-if chain.
	/// </summary>
	public void Body9Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 9) {
				PlayerPrefs.SetInt ("Body", 9);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 9) {
				PlayerPrefs.SetInt ("Body", 9);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 9);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 9) {
				PlayerPrefs.SetInt ("CH2Body", 9);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 9) {
				PlayerPrefs.SetInt ("CH2Body", 9);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 9);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			// Example: with character 3 active, Body at 0 and CH2Body at 9, the second branch
			// runs. CH3Body becomes 9 and CH2Body becomes 0.
			if (PlayerPrefs.GetInt ("Body") == 9) {
				PlayerPrefs.SetInt ("CH3Body", 9);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 9) {
				PlayerPrefs.SetInt ("CH3Body", 9);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 9);
		}

		// Character 1 is checked first. If two character panels are active at once, only character
		// 1's objects are refreshed, matching the branch that saved the outfit.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// The panel is closed only after the outfit has been saved and shown, so the detail view
		// disappears once equipping is done.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Shows detail panel 10 alone and stores 10 in itemValue. Equipping waits for Body10Equipment.
	/// </summary>
	public void Body10Click(){
		itemValue = 10;
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// Writes 2 to this outfit's JustUnlocked key whenever the panel opens.
		PlayerPrefs.SetInt ("JustUnlockedKepler", 2);
	}

	/// <summary>
	/// Gives outfit 10 to the active character. Any other character recorded as wearing it is set
	/// back to 0, so only one character wears it at a time.
	/// </summary>
	public void Body10Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 10) {
				PlayerPrefs.SetInt ("Body", 10);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 10) {
				PlayerPrefs.SetInt ("Body", 10);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 10);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 10) {
				PlayerPrefs.SetInt ("CH2Body", 10);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 10) {
				PlayerPrefs.SetInt ("CH2Body", 10);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 10);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 10) {
				PlayerPrefs.SetInt ("CH3Body", 10);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 10) {
				PlayerPrefs.SetInt ("CH3Body", 10);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 10);
		}

		// Example: with Body at 10, element 10 of characterBody is activated and the rest are
		// deactivated. This needs at least 11 elements for the outfit to appear.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// If the Equipment button was pressed without a preceding Body10Click, itemValue may still
		// hold another outfit's index, and that outfit's panel is the one hidden.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Opens outfit 11's detail panel, records 11 in itemValue, and hides all wing, armor and
	/// escort panels.
	/// </summary>
	public void Body11Click(){
		itemValue = 11;
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// The same value 2 is written on every click.
		PlayerPrefs.SetInt ("JustUnlockedPlanck", 2);
	}

	/// <summary>
	/// Equips outfit 11 on the active character. It reads the other characters' keys before
	/// writing, so a wearer can be found and cleared.
	/// </summary>
	public void Body11Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 11) {
				PlayerPrefs.SetInt ("Body", 11);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 11) {
				PlayerPrefs.SetInt ("Body", 11);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 11);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 11) {
				PlayerPrefs.SetInt ("CH2Body", 11);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 11) {
				PlayerPrefs.SetInt ("CH2Body", 11);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 11);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 11) {
				PlayerPrefs.SetInt ("CH3Body", 11);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 11) {
				PlayerPrefs.SetInt ("CH3Body", 11);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 11);
		}

		// Shows only body object 11 on character 1. The loop also deactivates the previously worn
		// body, because every other index is switched off.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// Closes panel 11 when itemValue is 11. Other detail panels are left as they are.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				Debug.Log ("Inside the set false, and the item value is" + itemValue);
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}

	/// <summary>
	/// Opens detail panel 12, the highest index handled here, so bodyEquipmentPanel needs at least
	/// 13 entries to show it.
	/// </summary>
	public void Body12Click(){
		itemValue = 12;
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			if (i == itemValue) {
				bodyEquipmentPanel [i].SetActive (true);
			} else
				bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
		// Writes 2 to this outfit's JustUnlocked key.
		PlayerPrefs.SetInt ("JustUnlockedCurie", 2);
	}

	/// <summary>
	/// Equips outfit 12 with the same transfer rule. Example: with character 1 active and CH2Body
	/// at 12, Body becomes 12 and CH2Body becomes 0.
	/// </summary>
	public void Body12Equipment(){
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			if (PlayerPrefs.GetInt ("CH2Body") == 12) {
				PlayerPrefs.SetInt ("Body", 12);
				PlayerPrefs.SetInt ("CH2Body", 0);
			}  
			else if (PlayerPrefs.GetInt ("CH3Body") == 12) {
				PlayerPrefs.SetInt ("Body", 12);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("Body", 12);
		}

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 12) {
				PlayerPrefs.SetInt ("CH2Body", 12);
				PlayerPrefs.SetInt ("Body", 0);
			} 

			else if (PlayerPrefs.GetInt ("CH3Body") == 12) {
				PlayerPrefs.SetInt ("CH2Body", 12);
				PlayerPrefs.SetInt ("CH3Body", 0);
			} 
			else 
				PlayerPrefs.SetInt ("CH2Body", 12);
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			if (PlayerPrefs.GetInt ("Body") == 12) {
				PlayerPrefs.SetInt ("CH3Body", 12);
				PlayerPrefs.SetInt ("Body", 0);
			}
			else if (PlayerPrefs.GetInt ("CH2Body") == 12) {
				PlayerPrefs.SetInt ("CH3Body", 12);
				PlayerPrefs.SetInt ("CH2Body", 0);
			} 

			else 
				PlayerPrefs.SetInt ("CH3Body", 12);
		}

		// Each character has its own body array, indexed by that character's saved key. Example:
		// CH2Body at 12 activates character2Body element 12 only.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			for (int i = 0; i < characterBody.Length; i++) {
				if (i == PlayerPrefs.GetInt ("Body")) {
					characterBody [i].SetActive (true);
				} else
					characterBody [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			for (int i = 0; i < character2Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH2Body")) {
					character2Body [i].SetActive (true);
				} else
					character2Body [i].SetActive (false);
			}
		} 

		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			for (int i = 0; i < character3Body.Length; i++) {
				if (i == PlayerPrefs.GetInt ("CH3Body")) {
					character3Body [i].SetActive (true);
				} else
					character3Body [i].SetActive (false);
			}
		}

		// Unlike the other Equipment methods, this loop hides the panel without logging.
		for (int r = 0; r < bodyEquipmentPanel.Length; r++) {
			if (r == itemValue) {
				bodyEquipmentPanel [r].SetActive (false);
			}
		}

	}


	/// <summary>
	/// Resets the active character's wing to index 0 and shows it. Unlike the body handlers, it
	/// saves at once, with no separate Equipment step. It closes every detail panel, including body
	/// panels.
	/// </summary>
	public void Wing0Click()
	{
		itemValue = 0;

		// Only the first active character panel gets 0 stored. If no panel is active, no key is
		// written and no wing object changes, but all detail panels still close.
		if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
			PlayerPrefs.SetInt ("Wing", 0);
		}  
		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
			PlayerPrefs.SetInt ("CH2Wing", 0);
		} 
		else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
			PlayerPrefs.SetInt ("CH3Wing", 0);
		}

		// The loop bound comes from characterWing even for characters 2 and 3, so character2Wing
		// and character3Wing must be at least that long.
		for (int w = 0; w < characterWing.Length; w++) {
			if (w == itemValue) {
				// Example: with character 2 active and itemValue 0, character2Wing element 0 is
				// activated and elements 1 and up are deactivated in the else branch.
				if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
					characterWing [w].SetActive (true);
				}  
				else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
					character2Wing [w].SetActive (true);
				} 
				else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
					character3Wing [w].SetActive (true);
				}

			} else {
				if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [0].activeSelf) {
					characterWing [w].SetActive (false);
				}  
				else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [1].activeSelf) {
					character2Wing [w].SetActive (false);
				} 
				else if (characterPanel.GetComponent<CharacterPanel> ().characterPanels [2].activeSelf) {
					character3Wing [w].SetActive (false);
				}
			}
		}

		// Every detail panel of all four kinds is hidden, whatever was open before.
		for (int i = 0; i < bodyEquipmentPanel.Length; i++) {
			bodyEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < wingEquipmentPanel.Length; i++) {
			wingEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < armorEquipmentPanel.Length; i++) {
			armorEquipmentPanel [i].SetActive (false);
		}

		for (int i = 0; i < escortEquipmentPanel.Length; i++) {
			escortEquipmentPanel [i].SetActive (false);
		}
	}
}
