/*
 * Switches the collection screen's panels: the store and achievement panels act as two tabs, one
 * visible at a time. The notification and restore panels are only ever switched on here.
 */
using UnityEngine;

public class CollectionSceneController : MonoBehaviour
{
    public GameObject storePanel;
    public GameObject achievementPanel;
    public GameObject notificationPanel;
    public GameObject restorePanel;
    // Use this for initialization
    void Start()
    {
        // Start always opens on the store tab.
        storePanel.SetActive(true);
        achievementPanel.SetActive(false);

    }

    public void OpenStorePanel()
    {
        storePanel.SetActive(true);
        achievementPanel.SetActive(false);
    }

    public void OpenAchievementPanel()
    {
        storePanel.SetActive(false);
        achievementPanel.SetActive(true);
    }

    public void OpenNotificationPanel()
    {
        notificationPanel.SetActive(true);
    }

    public void OpenRestorePanel()
    {
        restorePanel.SetActive(true);
    }
}
