/*
 * Shows the notification panel only on the first start of this scene, when the FirstChracterScene
 * key is unset and reads as 0. It then stores 1 so later starts hide the panel.
 */
using Pathfinding;
using UnityEngine;

public class CharacterSceneNotification : MonoBehaviour {

    public GameObject notificationPanel;

	// Use this for initialization
	void Start () {
		
        if(PlayerPrefs.GetInt("FirstChracterScene") != 1)
        {
            PlayerPrefs.SetInt("FirstChracterScene", 1);
            notificationPanel.SetActive(true);
        }
        else
        {
            notificationPanel.SetActive(false);
        }
    }
}
