/*
 * Awards saved achievements once a game is over. On the first frame where the GameOver preference
 * equals 1, Update checks a series of saved counters and flags against fixed thresholds. For each
 * achievement that is met but not yet stored, it writes AchievementN and StarsAnimationN to 1,
 * activates the matching entry in achievements and shows achievementPanel. The latch
 * achievementIsLoaded stops the whole check from repeating on later frames, and Start resets it,
 * so each new instance evaluates at most once. All progress lives in PlayerPrefs, so other code
 * must write the counters before GameOver is set.
 */
using UnityEngine;

public class AchievementSystem : MonoBehaviour
{
    public GameObject gameOverController;
    /// <summary>
    /// Latch that turns true on the frame the checks run; while it is true, Update does nothing, so
    /// awards are evaluated at most once per component lifetime.
    /// </summary>
    bool achievementIsLoaded;
    //1 -> 50 enemies / 2 -> beat 1ST BOSS / 3-> pause for the first time
    //4 -> win CH2  / 5 -> 2 purchased items / 6-> kill 2ST Boss / 7 -> 369 enemies
    //8 -> Kill 3ST Boss / 9 -> Kill 4ST Boss
    //10 - Score 931204
    //11 - Kill 5 bosses / 12 - Kill 6 bosses
    //13 - 1845 enemies / 14 - Kill 7st boss
    //15 - Score 1867117 / 16 - Kill 8st boss / 17 - Kill 9 boss
    //18 - Kill 10th boss / 19 - Score 19120531 / 20 - 5535 Champions
    //21 - Kill 11th Boss / 22 - Kill 12th Boss / 23 - Kill 13th Boss
    public GameObject[] achievements;

    /// <summary>
    /// Shared by every entry; Update only ever turns it on, so once any award in a run is new it
    /// stays visible.
    /// </summary>
    public GameObject achievementPanel;
    // Start is called before the first frame update
    void Start()
    {
        // Reset here so that a freshly loaded scene re-arms the one-shot check in Update.
        achievementIsLoaded = false;
        // Hidden until at least one achievement is newly earned.
        achievementPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never written, so nothing happens until
        // some code stores GameOver as 1. The check then runs on the first frame that sees it.
        if (!achievementIsLoaded && PlayerPrefs.GetInt("GameOver") == 1)
        {
            // Set first, before any award is tested, so the remaining frames of this scene skip
            // the whole block.
            achievementIsLoaded = true;

            // Each block indexes achievements by its own number, 1 to 23, so the array needs at
            // least 24 elements; element 0 is never touched here. A block fires only while
            // AchievementN is not 1, which makes every award a one-time write across scenes and
            // sessions, since PlayerPrefs persists.
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 50 && PlayerPrefs.GetInt("Achievement1") != 1)
            {
                // Both keys are written before the entry is shown, so the award is stored no
                // matter what the UI does afterwards.
                PlayerPrefs.SetInt("Achievement1", 1);
                PlayerPrefs.SetInt("StarsAnimation1", 1);
                achievements[1].SetActive(true);
                achievementPanel.SetActive(true);
            }

            // Flag keys such as EnemyHero1 are compared to exactly 1, so any other stored value,
            // including the default 0, leaves the award unearned.
            if (PlayerPrefs.GetInt("EnemyHero1") == 1 && PlayerPrefs.GetInt("Achievement2") != 1)
            {
                PlayerPrefs.SetInt("Achievement2", 1);
                PlayerPrefs.SetInt("StarsAnimation2", 1);
                achievements[2].SetActive(true);
                achievementPanel.SetActive(true);
            }

            // Blocks 1 to 4 have no else branch, so an entry that was already earned keeps
            // whatever active state it had in the scene.
            if (PlayerPrefs.GetInt("PauseGame") == 1 && PlayerPrefs.GetInt("Achievement3") != 1)
            {
                PlayerPrefs.SetInt("Achievement3", 1);
                PlayerPrefs.SetInt("StarsAnimation3", 1);
                achievements[3].SetActive(true);
                achievementPanel.SetActive(true);
            }

            if (PlayerPrefs.GetInt("CH2Player") == 1 && PlayerPrefs.GetInt("Achievement4") != 1)
            {
                PlayerPrefs.SetInt("Achievement4", 1);
                PlayerPrefs.SetInt("StarsAnimation4", 1);
                achievements[4].SetActive(true);
                achievementPanel.SetActive(true);
            }

            // From this block on, the threshold test is outside and the earned test inside. When
            // the counter still qualifies but Achievement5 is already 1, the entry is explicitly
            // deactivated, so only awards new in this run stay visible. Example: PurchasedItem 3
            // on a first qualifying run shows entry 5; on the next game over with the same count,
            // the else branch hides it.
            if (PlayerPrefs.GetInt("PurchasedItem") >= 2)
            {
                if (PlayerPrefs.GetInt("Achievement5") != 1)
                {
                    PlayerPrefs.SetInt("Achievement5", 1);
                    PlayerPrefs.SetInt("StarsAnimation5", 1);
                    achievements[5].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[5].SetActive(false);
                }
            }

            // From achievement 6 on, a new award shows its entry and opens achievementPanel.
            if (PlayerPrefs.GetInt("EnemyHero2") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement6") != 1)
                {
                    PlayerPrefs.SetInt("Achievement6", 1);
                    PlayerPrefs.SetInt("StarsAnimation6", 1);
                    achievements[6].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[6].SetActive(false);
                }
            }

            // The kill-count awards share TotalDeadEnemy, with thresholds 50, 369, 1845 and 5535,
            // so one run can cross several at once. Example: a stored total of 400 with neither
            // Achievement1 nor Achievement7 set awards both in the same pass and shows entries 1
            // and 7.
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 369)
            {
                if (PlayerPrefs.GetInt("Achievement7") != 1)
                {
                    PlayerPrefs.SetInt("Achievement7", 1);
                    PlayerPrefs.SetInt("StarsAnimation7", 1);
                    achievements[7].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[7].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero3") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement8") != 1)
                {
                    PlayerPrefs.SetInt("Achievement8", 1);
                    PlayerPrefs.SetInt("StarsAnimation8", 1);
                    achievements[8].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[8].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero4") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement9") != 1)
                {
                    PlayerPrefs.SetInt("Achievement9", 1);
                    PlayerPrefs.SetInt("StarsAnimation9", 1);
                    achievements[9].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[9].SetActive(false);
                }
            }

            // Score tiers 10, 15 and 19 all read TotalScore with >=, so reaching the exact
            // threshold counts.
            if (PlayerPrefs.GetInt("TotalScore") >= 931204)
            {
                if (PlayerPrefs.GetInt("Achievement10") != 1)
                {
                    PlayerPrefs.SetInt("Achievement10", 1);
                    PlayerPrefs.SetInt("StarsAnimation10", 1);
                    achievements[10].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[10].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero5") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement11") != 1)
                {
                    PlayerPrefs.SetInt("Achievement11", 1);
                    PlayerPrefs.SetInt("StarsAnimation11", 1);
                    achievements[11].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[11].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero6") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement12") != 1)
                {
                    PlayerPrefs.SetInt("Achievement12", 1);
                    PlayerPrefs.SetInt("StarsAnimation12", 1);
                    achievements[12].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[12].SetActive(false);
                }
            }

            // Example: a total of 2000 with Achievement13 unset awards 13 in this block, while
            // block 20 stays untouched because 2000 is below 5535.
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 1845)
            {
                if (PlayerPrefs.GetInt("Achievement13") != 1)
                {
                    PlayerPrefs.SetInt("Achievement13", 1);
                    PlayerPrefs.SetInt("StarsAnimation13", 1);
                    achievements[13].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[13].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero7") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement14") != 1)
                {
                    PlayerPrefs.SetInt("Achievement14", 1);
                    PlayerPrefs.SetInt("StarsAnimation14", 1);
                    achievements[14].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[14].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("TotalScore") >= 1867117)
            {
                if (PlayerPrefs.GetInt("Achievement15") != 1)
                {
                    PlayerPrefs.SetInt("Achievement15", 1);
                    PlayerPrefs.SetInt("StarsAnimation15", 1);
                    achievements[15].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[15].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero8") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement16") != 1)
                {
                    PlayerPrefs.SetInt("Achievement16", 1);
                    PlayerPrefs.SetInt("StarsAnimation16", 1);
                    achievements[16].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[16].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero9") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement17") != 1)
                {
                    PlayerPrefs.SetInt("Achievement17", 1);
                    PlayerPrefs.SetInt("StarsAnimation17", 1);
                    achievements[17].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[17].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero10") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement18") != 1)
                {
                    PlayerPrefs.SetInt("Achievement18", 1);
                    PlayerPrefs.SetInt("StarsAnimation18", 1);
                    achievements[18].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[18].SetActive(false);
                }
            }

            // This is the highest TotalScore tier; because the three score tiers rise in order, a
            // single large score can award all three in one pass.
            if (PlayerPrefs.GetInt("TotalScore") >= 19120531)
            {
                if (PlayerPrefs.GetInt("Achievement19") != 1)
                {
                    PlayerPrefs.SetInt("Achievement19", 1);
                    PlayerPrefs.SetInt("StarsAnimation19", 1);
                    achievements[19].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[19].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 5535)
            {
                if (PlayerPrefs.GetInt("Achievement20") != 1)
                {
                    PlayerPrefs.SetInt("Achievement20", 1);
                    PlayerPrefs.SetInt("StarsAnimation20", 1);
                    achievements[20].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[20].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero11") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement21") != 1)
                {
                    PlayerPrefs.SetInt("Achievement21", 1);
                    PlayerPrefs.SetInt("StarsAnimation21", 1);
                    achievements[21].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[21].SetActive(false);
                }
            }

            if (PlayerPrefs.GetInt("EnemyHero12") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement22") != 1)
                {
                    PlayerPrefs.SetInt("Achievement22", 1);
                    PlayerPrefs.SetInt("StarsAnimation22", 1);
                    achievements[22].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[22].SetActive(false);
                }
            }

            // This is the last block. achievementPanel is never turned off in this method, so if
            // no block wrote a new award, the panel keeps the inactive state Start gave it.
            if (PlayerPrefs.GetInt("EnemyHero13") == 1)
            {
                if (PlayerPrefs.GetInt("Achievement23") != 1)
                {
                    PlayerPrefs.SetInt("Achievement23", 1);
                    PlayerPrefs.SetInt("StarsAnimation23", 1);
                    achievements[23].SetActive(true);
                    achievementPanel.SetActive(true);
                }
                else
                {
                    achievements[23].SetActive(false);
                }
            }
        }
    }
}
