/*
 * At startup, turns on the escort whose index matches the saved choice for the active player
 * character and turns off all the others. Each character slot has its own saved key.
 */
using UnityEngine;

public class EscortSelection : MonoBehaviour
{
    //Initialization
    public GameObject[] escorts;
    // Start is called before the first frame update
    void Start()
    {
        //If Player1
        if (GetComponent<PlayerController>().players[0].activeSelf)
        {
            for (int i = 0; i < escorts.Length; i++)
            {
                // PlayerPrefs returns 0 for a missing key, so escort 0 is chosen then. A saved
                // index outside the array leaves every escort inactive.
                if (i == PlayerPrefs.GetInt("Escort"))
                {
                    escorts[i].SetActive(true);
                }
                else
                {
                    escorts[i].SetActive(false);
                }
            }
        }
        else if (GetComponent<PlayerController>().players[1].activeSelf)
        {
            for (int i = 0; i < escorts.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH2Escort"))
                {
                    escorts[i].SetActive(true);

                }
                else
                {
                    escorts[i].SetActive(false);
                }
            }
        }
        else if (GetComponent<PlayerController>().players[2].activeSelf)
        {
            for (int i = 0; i < escorts.Length; i++)
            {
                if (i == PlayerPrefs.GetInt("CH3Escort"))
                {
                    escorts[i].SetActive(true);

                }
                else
                {
                    escorts[i].SetActive(false);
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
