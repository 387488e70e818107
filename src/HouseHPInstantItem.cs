/*
 * When a Player-tagged object enters this pickup's trigger, it passes the instant-heal button to
 * BaseItemButtons on BaseItemPanel and then removes itself.
 */
using UnityEngine;

public class HouseHPInstantItem : MonoBehaviour {

    public GameObject baseButtonPanel;
    public GameObject houseHPinstantButton;

    // Use this for initialization
    void Start () {
        baseButtonPanel = GameObject.Find("BaseItemPanel");
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            baseButtonPanel.GetComponent<BaseItemButtons>().AddBaseButton(houseHPinstantButton);
            Destroy(gameObject);
        }
    }
}
