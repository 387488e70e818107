/*
 * When an object tagged Player touches this pickup, it adds its assigned explode button to the
 * BaseItemPanel's base buttons and then destroys itself.
 */
using UnityEngine;

public class HouseExplodeItem : MonoBehaviour {

    public GameObject baseButtonPanel;
    public GameObject houseExplodeButton;

	// Use this for initialization
	void Start () {
        baseButtonPanel = GameObject.Find("BaseItemPanel");
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            baseButtonPanel.GetComponent<BaseItemButtons>().AddBaseButton(houseExplodeButton);
            Destroy(gameObject);
        }
    }
}
