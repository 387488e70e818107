/*
 * Title overlay that, on start, shows the caption matching the saved LevelLoader string and pauses
 * the game by setting Time.timeScale to 0. A UI action calling TurnOffCanvas hides the overlay,
 * resumes time and removes this object.
 */
using UnityEngine;

public class TitleController : MonoBehaviour
{
    /// <summary>
    /// Captions are indexed by level: HeroN_M maps to 2*(N-1)+(M-1), so Hero7_2 gives 13. Hero13
    /// and InfinityScene share index 24, so the array needs at least 25 entries.
    /// </summary>
    public GameObject[] titleText;
    public GameObject titleCanvas;

    // Use this for initialization
    void Start()
    {
        // A missing key, or a value that matches no branch, activates no caption, but time is
        // still paused below.
        if (PlayerPrefs.GetString("LevelLoader") == "Hero1_1")
        {
            titleText[0].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero1_2")
        {
            titleText[1].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_1")
        {
            titleText[2].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_2")
        {
            titleText[3].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_1")
        {
            titleText[4].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_2")
        {
            titleText[5].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_1")
        {
            titleText[6].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_2")
        {
            titleText[7].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_1")
        {
            titleText[8].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_2")
        {
            titleText[9].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_1")
        {
            titleText[10].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_2")
        {
            titleText[11].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_1")
        {
            titleText[12].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_2")
        {
            titleText[13].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_1")
        {
            titleText[14].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_2")
        {
            titleText[15].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_1")
        {
            titleText[16].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_2")
        {
            titleText[17].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_1")
        {
            titleText[18].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_2")
        {
            titleText[19].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_1")
        {
            titleText[20].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_2")
        {
            titleText[21].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_1")
        {
            titleText[22].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_2")
        {
            titleText[23].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero13")
        {
            titleText[24].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "InfinityScene")
        {
            titleText[24].SetActive(true);
        }

        // Pausing happens after the caption is chosen and applies for every value; with timeScale
        // at 0, FixedUpdate stops and scaled deltaTime is 0 until TurnOffCanvas sets it back to 1.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the lines before it always run, and the
    /// restored timeScale outlasts this object because it is global.
    /// </summary>
    public void TurnOffCanvas()
    {
        titleCanvas.SetActive(false);
        Time.timeScale = 1f;
        Destroy(this.gameObject);

    }
}
