/*
 * Each frame, watches the health of the characters in players and, once the current one reaches
 * zero, spawns the next enabled character at this object's position and rotation, each at most
 * once.
 */
using UnityEngine;

public class MultiCharacterGameCode : MonoBehaviour {
	public GameObject[] players;
	/// <summary>
	/// Latches that make each Instantiate run once, even though the health condition stays true on
	/// later frames.
	/// </summary>
	private bool secondCharacterSpawned;
	private bool thirdCharacterSpawned;
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

		// change character when character died
		if (players[0].GetComponent<PlayerController>().currentHealth[players[0].GetComponent<PlayerController>().currentCharacterNumber] <= 0 && PlayerPrefs.GetInt("CH2Player") == 1)
		{
			if (!secondCharacterSpawned)
			{
				secondCharacterSpawned = true;
				Instantiate(players[1], transform.position, transform.rotation);
			}
		}
		else if (players[0].GetComponent<PlayerController>().currentHealth[players[0].GetComponent<PlayerController>().currentCharacterNumber] <= 0 && PlayerPrefs.GetInt("CH2Player") == 0 && PlayerPrefs.GetInt("CH3Player") == 1)
		{
			// Reached only when slot 0 is down and the second character is disabled (CH2Player 0),
			// so the third spawns directly.
			if (!thirdCharacterSpawned)
			{
				thirdCharacterSpawned = true;
				Instantiate(players[2], transform.position, transform.rotation);
			}
		}
		else if (players[1].GetComponent<PlayerController>().currentHealth[players[1].GetComponent<PlayerController>().currentCharacterNumber] <= 0 && PlayerPrefs.GetInt("CH3Player") == 1)
		{
			if (!thirdCharacterSpawned)
			{
				thirdCharacterSpawned = true;
				Instantiate(players[2], transform.position, transform.rotation);
			}
		}
	}
}
