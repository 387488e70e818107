/*
 * Earns the named achievement when this object's collider is clicked, unless the pointer is over a
 * UI element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AchievementRun : MonoBehaviour {
	public string achievement_name;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if(!EventSystem.current.IsPointerOverGameObject()) {
			AchievementManager.Instance.EarnAchievement(achievement_name);
		}
	}
}
