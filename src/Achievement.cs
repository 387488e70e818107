using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of AchievementManager's list, shown by its cloned list entry.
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

    public Achievement(string title, string description, int points, int sprite_index, GameObject achievementRef, int progress)
    {
        this.title = title;
        this.description = description;
        this.points = points;
        this.sprite_index = sprite_index;
        this.achievementRef = achievementRef;
        this.progress = progress;
    }

    public string Description { get { return description; } }
    public int Points { get { return points; } }
    public int Sprite_index { get { return sprite_index; } }
    public string Child { get { return child; } set { child = value; } }

    public void AddDependency(Achievement dependency)
    {
        dependencies.Add(dependency);
    }

    public bool EarnAchievement()
    {
        return false;
    }
}
