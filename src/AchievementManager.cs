/*
 * Builds the achievement lists at start and shows a popup that fades in and out when an
 * achievement is earned. CreateAchievement clones a prefab for each entry, stores it by title and
 * fills its texts through SetAchievementInfo, which finds parents by object name. Update and other
 * scripts then call EarnAchievement by title. Category buttons share one scroll view, and
 * ChangeCategory swaps which list it scrolls, using active_button to track the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class AchievementManager : MonoBehaviour {

	private static AchievementManager instance;
	public Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

	public GameObject achievement_pref;
	public Sprite[] sprites;

	private AchievementButton active_button;
	public ScrollRect scroll_rect;
	public GameObject achievement_menu;

	public GameObject visual_achievement;

	public Sprite unlocked_sprite;

	public Text text_points;

	private float fade_time = 2.0f;

	/// <summary>
	/// Finds the manager in the scene on first use and caches it. If none is found it returns null
	/// and searches again on the next access.
	/// </summary>
	public static AchievementManager Instance {
		get {
			if(instance == null) {
				instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start () {
		active_button = GameObject.Find("riteButton").GetComponent<AchievementButton>();
		// Every entry is created while the lists are still active, because SetAchievementInfo
		// locates parents with GameObject.Find, which skips inactive objects.
		CreateAchievement("rite", "Survival", "Click the Survival UI to unclock this achievement", 10, 2, 0);
		
		//--------------------CUM LAUDE--------------------------
		CreateAchievement("cum_laude", "Press W", "Press W to unclock this achievement", 5, 0, 0);
		CreateAchievement("cum_laude", "Press A", "Press A to unclock this achievement", 5, 0, 0);
		//--------------------CUM LAUDE--------------------------

		//--------------------MAGNA CUM LAUDE--------------------------
		CreateAchievement("magna_cum_laude", "Press S", "Press S to unclock this achievement", 5, 0, 0);
		CreateAchievement("magna_cum_laude", "Maze Five", "Click the Maze UI 5 times to unclock this achievement", 10, 3, 5);
		//--------------------MAGNA CUM LAUDE--------------------------

		//--------------------SUMMA CUM LAUDE--------------------------
		CreateAchievement("summa_cum_laude", "Press D", "Press D to unclock this achievement", 5, 0, 0);
		CreateAchievement("summa_cum_laude", "Maze", "Click the Maze UI to unclock this achievement", 10, 3, 0);
		// Dependencies must already exist, since CreateAchievement looks each one up by title; All
		// Keys depends on the four key-press entries above.
		CreateAchievement("summa_cum_laude", "All Keys", "Press all keys to unclock this achievement", 10, 1, 0, new string[] { "Press W", "Press A", "Press S", "Press D" });
		//--------------------SUMMA CUM LAUDE--------------------------

		GameObject[] achievement_lists = GameObject.FindGameObjectsWithTag("AchievementList");
		foreach(GameObject list in achievement_lists) {
			list.SetActive(false);
		}
		active_button.Click();
		achievement_menu.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		if (CF2Input.GetKeyDown(KeyCode.I)) {
			achievement_menu.SetActive(!achievement_menu.activeSelf);
		}
		if (CF2Input.GetKeyDown(KeyCode.W)) {
			EarnAchievement("Press W");
		}
		if (CF2Input.GetKeyDown(KeyCode.S)) {
			EarnAchievement("Press S");
		}
		if (CF2Input.GetKeyDown(KeyCode.A)) {
			EarnAchievement("Press A");
		}
		if (CF2Input.GetKeyDown(KeyCode.D)) {
			EarnAchievement("Press D");
		}
		
	}

	/// <summary>
	/// An unknown title throws KeyNotFoundException. The popup appears only when the entry's own
	/// EarnAchievement returns true, and the points label rereads the Points preference.
	/// </summary>
	public void EarnAchievement(string title) {
		if(achievements[title].EarnAchievement()) {
			GameObject clone = Instantiate(visual_achievement);
			SetAchievementInfo("EarnCanvas", clone, title);
			text_points.text = "Points: " + PlayerPrefs.GetInt("Points");
			StartCoroutine(FadeAchievement(clone));
		}
	}

	public IEnumerator HideAchievement(GameObject achievement) {
		yield return new WaitForSeconds(3.0f);
		Destroy(achievement);
	}

	/// <summary>
	/// Titles must be unique, since Dictionary.Add throws ArgumentException on a duplicate. Each
	/// dependency records this title as its Child and is added to this achievement.
	/// </summary>
	public void CreateAchievement(string parent, string title, string description, int points, int sprite_index, int progress, string[] dependencies = null) {
		GameObject clone = Instantiate(achievement_pref);
		Achievement achievement = new Achievement(title, description, points, sprite_index, clone, progress);
		achievements.Add(title, achievement);
		SetAchievementInfo(parent, clone, title, progress);

		if(dependencies != null) {
			foreach(string dependency in dependencies) {
				Achievement dependency_achievement = achievements[dependency];
				dependency_achievement.Child = title;
				achievement.AddDependency(dependency_achievement);
			}
		}
	}

	public void SetAchievementInfo(string parent, GameObject achievement, string title, int progression = 0) {
		achievement.transform.SetParent(GameObject.Find(parent).transform);
		achievement.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		// A positive progression appends the stored count. For example, Maze Five with progression
		// 5 and no stored value shows Maze Five 0/5, while progression 0 shows the title alone.
		string progressionPrinter = progression <= 0 ? string.Empty : " " + PlayerPrefs.GetInt("Progression" + title) + "/" + progression.ToString();
		// The prefab's first four children must be, in order: the title text, the description
		// text, the points text and the icon image.
		achievement.transform.GetChild(0).GetComponent<Text>().text = title + progressionPrinter;
		achievement.transform.GetChild(1).GetComponent<Text>().text = achievements[title].Description;
		achievement.transform.GetChild(2).GetComponent<Text>().text = achievements[title].Points.ToString();
		achievement.transform.GetChild(3).GetComponent<Image>().sprite = sprites[achievements[title].Sprite_index];
	}

	/// <summary>
	/// Clicking the new button shows its list and clicking the old one hides its own. If the same
	/// button is chosen again, the two clicks cancel out and its list stays shown.
	/// </summary>
	public void ChangeCategory(GameObject button) {
		AchievementButton button_component = button.GetComponent<AchievementButton>();
		scroll_rect.content = button_component.achievement_list.GetComponent<RectTransform>(); 
		button_component.Click();
		active_button.Click();
		active_button = button_component;
	}

	IEnumerator FadeAchievement(GameObject achievement) {
		CanvasGroup canvas_group = achievement.GetComponent<CanvasGroup>();
		// With fade_time 2 the rate is 1.5 per second, so each fade takes about 0.67 seconds
		// whatever the frame rate.
		float rate = 3.0f / fade_time;
		int start_alpha = 0;
		int end_alpha = 1;
		// The first pass fades from 0 to 1 and the second from 1 to 0, each followed by a 0.3
		// second pause. The popup therefore lasts about 1.9 seconds.
		for(int i = 0; i < 2; i++) {
			float progress = 0.0f;
			while(progress < 1) {
				canvas_group.alpha = Mathf.Lerp(start_alpha, end_alpha, progress);
				progress += rate * Time.deltaTime;
				yield return null;
			}
			yield return new WaitForSeconds(0.3f);
			start_alpha = 1;
			end_alpha = 0;
		}
		Destroy(achievement);
	}
}
