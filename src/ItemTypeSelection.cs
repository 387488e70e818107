/*
 * Switches between four equipment category panels (body, wing, armor and escort, in that index
 * order) and shows a particle on each category whose JustUnlocked key equals 1. Each frame, Update
 * writes 2 to the key of the first open panel, which turns its particle off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTypeSelection : MonoBehaviour
{
    public GameObject[] panels;
    public GameObject[] typeParticles;
    /// <summary>
    /// Leaves only panel 0 visible at start, so body is the default category.
    /// </summary>
    void Awake()
    {
        for (int i = 1; i < (panels.Length); i++)
        {
            panels[i].SetActive(false);
        }
    }
    void Update()
    {

        if (PlayerPrefs.GetInt("JustUnlockedBody") == 1)
        {
            typeParticles[0].SetActive(true);
        }
        else
        {
            typeParticles[0].SetActive(false);
        }

        if (PlayerPrefs.GetInt("JustUnlockedWing") == 1)
        {
            typeParticles[1].SetActive(true);
        }
        else
        {
            typeParticles[1].SetActive(false);
        }

        if (PlayerPrefs.GetInt("JustUnlockedArmor") == 1)
        {
            typeParticles[2].SetActive(true);
        }
        else
        {
            typeParticles[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("JustUnlockedEscort") == 1)
        {
            typeParticles[3].SetActive(true);
        }
        else
        {
            typeParticles[3].SetActive(false);
        }

        // Checks in order 0 to 3 and marks only the first open panel each frame; the particle
        // checks above then see 2 on the next frame.
        if (panels[0].activeSelf)
        {
            
            PlayerPrefs.SetInt("JustUnlockedBody", 2);
        }
        else if (panels[1].activeSelf)
        {
            PlayerPrefs.SetInt("JustUnlockedWing", 2);
        }
        else if (panels[2].activeSelf)
        {
            PlayerPrefs.SetInt("JustUnlockedArmor", 2);
        }
        else if (panels[3].activeSelf)
        {
            PlayerPrefs.SetInt("JustUnlockedEscort", 2);
        }
    }
    /// <summary>
    /// Each click shows one panel, hides the other three, calls the matching BarController color
    /// method, and marks that category as seen at once.
    /// </summary>
    public void bodyClick()
    {
        panels[0].SetActive(true);
        for (int i = 1; i < (panels.Length); i++)
        {
            panels[i].SetActive(false);
        }
        GetComponent<BarController>().YellowBarActivate();
        PlayerPrefs.SetInt("JustUnlockedBody", 2);
    }
    public void wingClick()
    {
        panels[0].SetActive(false);
        panels[1].SetActive(true);
        for (int i = 2; i < (panels.Length); i++)
        {
            panels[i].SetActive(false);
        }
        GetComponent<BarController>().PurpleBarActivate();
        PlayerPrefs.SetInt("JustUnlockedWing", 2);
    }
    /// <summary>
    /// Shows panel 2, hides panel 3, then hides panels 0 and 1.
    /// </summary>
    public void armorClick()
    {
        panels[2].SetActive(true);
        panels[3].SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            panels[i].SetActive(false);
        }
        GetComponent<BarController>().BlueBarActivate();
        PlayerPrefs.SetInt("JustUnlockedArmor", 2);
    }
    /// <summary>
    /// Shows panel 3 and hides panels 0 to 2; like armorClick, it assumes exactly four panels.
    /// </summary>
    public void escortClick()
    {
        panels[3].SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            panels[i].SetActive(false);
        }
        GetComponent<BarController>().RedBarActivate();
        PlayerPrefs.SetInt("JustUnlockedEscort", 2);
    }
}
