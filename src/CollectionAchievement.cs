/*
 * Builds the achievement screen once in Awake from saved PlayerPrefs. Four groups mix threshold
 * achievements with flag achievements. A threshold achievement's progress text shows the current
 * count, capped at the goal. A flag achievement is read from its AchievementN key. Each star image
 * is shown only when its achievement is earned. Its animator plays once: a StarsAnimationN value
 * of 1 enables it and is then reset to 0, so later visits show the star still. Achievement N uses
 * index N-1 in starImages and starsAnimator.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionAchievement : MonoBehaviour {

    /// <summary>
    /// Loaded once from TotalDeadEnemy; this one count drives achievements 1, 7, 13 and 20.
    /// </summary>
    int enemyDestroyed;
    public Text ahicevement1CurrentNumberText;
    public Text ahicevement7CurrentNumberText;
    public Text ahicevement13CurrentNumberText;
    public Text ahicevement20CurrentNumberText;
    public Text ahicevement15CurrentNumberText;
    public Text ahicevement10CurrentNumberText;
    public Text ahicevement19CurrentNumberText;
    public Animator[] starsAnimator;
    public GameObject[] starImages;

    void Awake ()
    {
        //First Collection Achievements
        enemyDestroyed = PlayerPrefs.GetInt("TotalDeadEnemy");
        // Below the goal of 50 the text shows the raw count, for example 37. At or above the goal
        // the text is pinned to 50, so progress never reads past the goal.
        if (enemyDestroyed < 50)
        {
            // A missing key reads as 0, so a fresh save shows 0 with the star hidden.
            ahicevement1CurrentNumberText.text = enemyDestroyed.ToString();
            starImages[0].SetActive(false);
        }
        else if (enemyDestroyed >= 50)
        {
            ahicevement1CurrentNumberText.text = "50";
            // The star is shown on every visit once the goal is met, whatever the animation flag
            // says.
            starImages[0].SetActive(true);
            // StarsAnimation1 works as a one-shot: it is cleared right after the animator is
            // enabled, so it plays a single time.
            if (PlayerPrefs.GetInt("StarsAnimation1") == 1)
            {
                starsAnimator[0].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation1", 0);
            }
            else
            {
                // With the animator disabled, the star does not replay its animation on later
                // visits.
                starsAnimator[0].enabled = false;
            }
        }
        // Achievements 2 to 6 are not computed here. They are read as saved flags, and any value
        // other than 1 hides the star.
        if (PlayerPrefs.GetInt("Achievement2") == 1)
        {
            starImages[1].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation2") == 1)
            {
                starsAnimator[1].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation2", 0);
            }
            else
            {
                starsAnimator[1].enabled = false;
            }
        }
        else
        {
            // A hidden star leaves its animator and StarsAnimation2 untouched, so a pending 1 is
            // kept until the star is first shown.
            starImages[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement3") == 1)
        {
            starImages[2].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation3") == 1)
            {
                starsAnimator[2].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation3", 0);
            }
            else
            {
                starsAnimator[2].enabled = false;
            }
        }
        else
        {
            starImages[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement4") == 1)
        {
            starImages[3].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation4") == 1)
            {
                starsAnimator[3].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation4", 0);
            }
            else
            {
                starsAnimator[3].enabled = false;
            }
        }
        else
        {
            starImages[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement5") == 1)
        {
            starImages[4].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation5") == 1)
            {
                starsAnimator[4].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation5", 0);
            }
            else
            {
                starsAnimator[4].enabled = false;
            }
        }
        else
        {
            starImages[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement6") == 1)
        {
            starImages[5].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation6") == 1)
            {
                starsAnimator[5].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation6", 0);
            }
            else
            {
                starsAnimator[5].enabled = false;
            }
        }
        else
        {
            starImages[5].SetActive(false);
        }

        //Second Collection Achievements
        if (enemyDestroyed < 369)
        {
            // The second kill goal is 369, capped the same way; for example, 400 kills shows 369
            // with the star on.
            ahicevement7CurrentNumberText.text = enemyDestroyed.ToString();
            starImages[6].SetActive(false);
        }
        else if (enemyDestroyed >= 369)
        {
            ahicevement7CurrentNumberText.text = "369";
            starImages[6].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation7") == 1)
            {
                starsAnimator[6].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation7", 0);
            }
            else
            {
                starsAnimator[6].enabled = false;
            }
        }
        // Achievements 8 and 9 are saved flags, like 2 to 6.
        if (PlayerPrefs.GetInt("Achievement8") == 1)
        {
            starImages[7].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation8") == 1)
            {
                starsAnimator[7].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation8", 0);
            }
            else
            {
                starsAnimator[7].enabled = false;
            }
        }
        else
        {
            starImages[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement9") == 1)
        {
            starImages[8].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation9") == 1)
            {
                starsAnimator[8].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation9", 0);
            }
            else
            {
                starsAnimator[8].enabled = false;
            }
        }
        else
        {
            starImages[8].SetActive(false);
        }
        // Achievement 10 uses TotalScore instead of kills, with a goal of 11204. The preference is
        // read again for each comparison and for the text.
        if (PlayerPrefs.GetInt("TotalScore") < 11204)
        {
            ahicevement10CurrentNumberText.text = PlayerPrefs.GetInt("TotalScore").ToString();
            starImages[9].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("TotalScore") >= 11204)
        {
            ahicevement10CurrentNumberText.text = "11204";
            starImages[9].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation10") == 1)
            {
                starsAnimator[9].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation10", 0);
            }
            else
            {
                starsAnimator[9].enabled = false;
            }
        }
        // Achievements 11 and 12 follow the flag pattern.
        if (PlayerPrefs.GetInt("Achievement11") == 1)
        {
            starImages[10].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation11") == 1)
            {
                starsAnimator[10].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation11", 0);
            }
            else
            {
                starsAnimator[10].enabled = false;
            }
        }
        else
        {
            starImages[10].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement12") == 1)
        {
            starImages[11].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation12") == 1)
            {
                starsAnimator[11].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation12", 0);
            }
            else
            {
                starsAnimator[11].enabled = false;
            }
        }
        else
        {
            starImages[11].SetActive(false);
        }

        //Third Collection Achievements
        if (enemyDestroyed <1845)
        {
            // The third kill goal is 1845, for achievement 13.
            ahicevement13CurrentNumberText.text = enemyDestroyed.ToString();
            starImages[12].SetActive(false);
        }
        else if (enemyDestroyed >= 1845)
        {
            ahicevement13CurrentNumberText.text = "1845";
            starImages[12].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation13") == 1)
            {
                starsAnimator[12].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation13", 0);
            }
            else
            {
                starsAnimator[12].enabled = false;
            }
        }
        // Achievement 14 is a flag; achievement 15 after it is a score goal.
        if (PlayerPrefs.GetInt("Achievement14") == 1)
        {
            starImages[13].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation14") == 1)
            {
                starsAnimator[13].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation14", 0);
            }
            else
            {
                starsAnimator[13].enabled = false;
            }
        }
        else
        {
            starImages[13].SetActive(false);
        }
        // The score goal for achievement 15 is 36711; for example, a TotalScore of 20000 shows
        // 20000 with no star.
        if (PlayerPrefs.GetInt("TotalScore") < 36711)
        {
            ahicevement15CurrentNumberText.text = PlayerPrefs.GetInt("TotalScore").ToString();
            starImages[14].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("TotalScore") >= 36711)
        {
            ahicevement15CurrentNumberText.text = "36711";
            starImages[14].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation15") == 1)
            {
                starsAnimator[14].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation15", 0);
            }
            else
            {
                starsAnimator[14].enabled = false;
            }
        }
        // Achievements 16 to 18 are saved flags.
        if (PlayerPrefs.GetInt("Achievement16") == 1)
        {
            starImages[15].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation16") == 1)
            {
                starsAnimator[15].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation16", 0);
            }
            else
            {
                starsAnimator[15].enabled = false;
            }
        }
        else
        {
            starImages[15].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement17") == 1)
        {
            starImages[16].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation17") == 1)
            {
                starsAnimator[16].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation17", 0);
            }
            else
            {
                starsAnimator[16].enabled = false;
            }
        }
        else
        {
            starImages[16].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement18") == 1)
        {
            starImages[17].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation18") == 1)
            {
                starsAnimator[17].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation18", 0);
            }
            else
            {
                starsAnimator[17].enabled = false;
            }
        }
        else
        {
            starImages[17].SetActive(false);
        }
        // The score goal for achievement 19 is 96030, the last score-based achievement.
        if (PlayerPrefs.GetInt("TotalScore") < 96030)
        {
            ahicevement19CurrentNumberText.text = PlayerPrefs.GetInt("TotalScore").ToString();
            starImages[18].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("TotalScore") >= 96030)
        {
            ahicevement19CurrentNumberText.text = "96030";
            starImages[18].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation19") == 1)
            {
                starsAnimator[18].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation19", 0);
            }
            else
            {
                starsAnimator[18].enabled = false;
            }
        }
        //Fourth Collection Achievements
        if (enemyDestroyed < 5535)
        {
            // The fourth kill goal is 5535, for achievement 20.
            ahicevement20CurrentNumberText.text = enemyDestroyed.ToString();
            starImages[19].SetActive(false);
        }
        else if (enemyDestroyed >= 5535)
        {
            ahicevement20CurrentNumberText.text = "5535";
            starImages[19].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation20") == 1)
            {
                starsAnimator[19].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation20", 0);
            }
            else
            {
                starsAnimator[19].enabled = false;
            }
        }
        // Achievements 21 to 23 finish the screen as saved flags, using indices 20 to 22.
        if (PlayerPrefs.GetInt("Achievement21") == 1)
        {
            starImages[20].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation21") == 1)
            {
                starsAnimator[20].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation21", 0);
            }
            else
            {
                starsAnimator[20].enabled = false;
            }
        }
        else
        {
            starImages[20].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Achievement22") == 1)
        {
            starImages[21].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation22") == 1)
            {
                starsAnimator[21].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation22", 0);
            }
            else
            {
                starsAnimator[21].enabled = false;
            }
        }
        else
        {
            starImages[21].SetActive(false);
        }
        // starImages[22] and starsAnimator[22] are the highest indices read, so both arrays need
        // at least 23 elements.
        if (PlayerPrefs.GetInt("Achievement23") == 1)
        {
            starImages[22].SetActive(true);
            if (PlayerPrefs.GetInt("StarsAnimation23") == 1)
            {
                starsAnimator[22].enabled = true;
                PlayerPrefs.SetInt("StarsAnimation23", 0);
            }
            else
            {
                starsAnimator[22].enabled = false;
            }
        }
        else
        {
            starImages[22].SetActive(false);
        }
    }
}
