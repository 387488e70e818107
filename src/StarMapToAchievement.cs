/*
 * Loads the AchievementMenu scene, replacing the current scene, when OpenAchievement is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarMapToAchievement : MonoBehaviour
{
    //ingameMenu(optional)
    public void OpenAchievement()
    {
        SceneManager.LoadScene("AchievementMenu");
    }
}
