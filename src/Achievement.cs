using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of AchievementManager's list, shown by its cloned list entry. Whether it is earned is
/// kept in PlayerPrefs under its title; its steps so far under "Progression" + title.
/// </summary>
public class Achievement
{
    private string title;
    private string description;
    private int points;
    private int sprite_index;
    private GameObject achievementRef;
    private int progress;
    private List<Achievement> dependencies = new List<Achievement>();
    private string child;
    private bool unlocked;

    public Achievement(string title, string description, int points, int sprite_index, GameObject achievementRef, int progress)
    {
        this.title = title;
        this.description = description;
        this.points = points;
        this.sprite_index = sprite_index;
        this.achievementRef = achievementRef;
        this.progress = progress;
        unlocked = PlayerPrefs.GetInt(title) == 1;
        if (unlocked)
        {
            ShowUnlocked();
        }
    }

    public string Description { get { return description; } }
    public int Points { get { return points; } }
    public int Sprite_index { get { return sprite_index; } }
    public string Child { get { return child; } set { child = value; } }

    public void AddDependency(Achievement dependency)
    {
        dependencies.Add(dependency);
    }

    /// <summary>
    /// True only when this call earns it: not yet earned, every dependency earned and, with a
    /// progress, the last step reached. Then adds Points and earns the Child through the manager.
    /// </summary>
    public bool EarnAchievement()
    {
        if (unlocked || dependencies.Exists(dependency => !dependency.unlocked) || !CheckProgress())
        {
            return false;
        }
        unlocked = true;
        PlayerPrefs.SetInt(title, 1);
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + points);
        ShowUnlocked();
        if (child != null)
        {
            AchievementManager.Instance.EarnAchievement(child);
        }
        return true;
    }

    private bool CheckProgress()
    {
        if (progress <= 0)
        {
            return true;
        }
        int count = PlayerPrefs.GetInt("Progression" + title) + 1;
        PlayerPrefs.SetInt("Progression" + title, count);
        achievementRef.transform.GetChild(0).GetComponent<Text>().text = title + " " + count + "/" + progress;
        return count >= progress;
    }

    private void ShowUnlocked()
    {
        achievementRef.GetComponent<Image>().sprite = AchievementManager.Instance.unlocked_sprite;
    }
}
