/*
 * On contact with a Player-tagged object, this pickup hands its protection button to the
 * BaseItemPanel's BaseItemButtons and destroys itself.
 */
using UnityEngine;

public class HouseProtectionItem : MonoBehaviour {

    public GameObject baseButtonPanel;
    public GameObject houseProtectionButton;

    // Use this for initialization
    void Start () {
        baseButtonPanel = GameObject.Find("BaseItemPanel");
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            baseButtonPanel.GetComponent<BaseItemButtons>().AddBaseButton(houseProtectionButton);
            Destroy(gameObject);
        }
    }
}
