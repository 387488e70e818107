/*
 * Toggles a category button between its neutral and highlight sprites, showing its achievement
 * list while highlighted and hiding it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementButton : MonoBehaviour {
	
	public Sprite neutral;
	public Sprite highlight;
	public GameObject achievement_list;
	public Image sprite;

	private void Awake() {
		sprite = GetComponent<Image>();
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Click() {
		// Any sprite other than neutral counts as highlighted, so the next click resets the button
		// to neutral and hides the list.
		if(sprite.sprite == neutral) {
			sprite.sprite = highlight;
			achievement_list.SetActive(true);
		} else {
			sprite.sprite = neutral;
			achievement_list.SetActive(false);
		}
	}
}
