/*
 * Shows the head whose index matches a saved PlayerPrefs value and hides the others, using the key
 * of the active character slot on this object's PlayerController.
 */
using UnityEngine;

public class HeadSelection : MonoBehaviour
{
	public GameObject[] heads;
	// Use this for initialization
	void Start()
	{
		// Only the first active slot, checked in order 0, 1, 2, picks the key; if none is active
		// the heads are left untouched. A stored index outside the array hides every head.
		if (GetComponent<PlayerController>().players[0].activeSelf)
		{
            for (int i = 0; i < heads.Length; i++)
            {
				if (i == PlayerPrefs.GetInt("Head"))
				{
					heads[i].SetActive(true);
				}
				else
				{
					heads[i].SetActive(false);
				}
			}
		}
		else if (GetComponent<PlayerController>().players[1].activeSelf)
		{
			for (int i = 0; i < heads.Length; i++)
			{
				if (i == PlayerPrefs.GetInt("CH2Head"))
				{
					heads[i].SetActive(true);
				}
				else
				{
					heads[i].SetActive(false);
				}
			}
		}
		else if (GetComponent<PlayerController>().players[2].activeSelf)
		{
			for (int i = 0; i < heads.Length; i++)
			{
				if (i == PlayerPrefs.GetInt("CH3Head"))
				{
					heads[i].SetActive(true);
				}
				else
				{
					heads[i].SetActive(false);
				}
			}
		}

	}

	// Update is called once per frame
	void Update()
	{

	}
}
